using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// The answer to a custom code script run by CustomCode. The fixture Loader waits until
/// currentDateFromServer holds the server's date.
/// </summary>
public class CustomCodeResponse : App42CallBack
{
	public static string currentDateFromServer = string.Empty;

	/// <summary>
	/// The message of an exception thrown while starting the call.
	/// </summary>
	public string exceptionOccur = string.Empty;

	public void OnSuccess(object response)
	{
	}

	public void OnException(Exception e)
	{
	}
}
