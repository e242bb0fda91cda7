using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using SimpleJSON;

/// <summary>
/// The answer to a custom code script run by CustomCode. The fixture Loader waits until
/// currentDateFromServer holds the server's date.
/// </summary>
public class CustomCodeResponse : App42CallBack
{
	public static string currentDateFromServer = string.Empty;

	/// <summary>
	/// The message of an exception thrown while starting the call, or of the server's refusal.
	/// </summary>
	public string exceptionOccur = string.Empty;

	/// <summary>
	/// "time" is "DDD HH:mm:ss dd/MM/yyyy": its date is kept here and in the "currentDateFromServer"
	/// pref, which names the IPL day's collections.
	/// </summary>
	public void OnSuccess(object response)
	{
		string[] time = ((JObject)response)["time"].ToString().Trim('"').Split(' ');
		currentDateFromServer = time[time.Length - 1];
		PlayerPrefs.SetString("currentDateFromServer", currentDateFromServer);
	}

	public void OnException(Exception e)
	{
		exceptionOccur = e.Message;
	}
}
