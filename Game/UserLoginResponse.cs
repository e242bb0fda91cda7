using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using AssemblyCSharp;

/// <summary>
/// The answer to UserAuthentication. CustomLoginPage, MainMenuFBLogin and Logo_Screen poll
/// UserResponse.isSuccesfulLogin each frame and move on to the main menu once it is set.
/// </summary>
public class UserLoginResponse : App42CallBack
{
	public void OnSuccess(object response)
	{
		UserResponse.isSuccesfulLogin = true;
	}

	/// <summary>
	/// The server refused the user name or the password (an App42Exception): "Authentication Fail".
	/// Anything else means the server could not be reached: the connectivity popup, whose OK plays
	/// as guest and Refresh retries. Either way the form is enabled again.
	/// </summary>
	public void OnException(Exception e)
	{
		UserResponse.isSuccesfulLogin = false;
		GameManager.isTryToConnectServer = false;
		GameManager.currentPopUp = (e is App42Exception) ? POP_TYPE.USERNOTAUTHENTIATION : POP_TYPE.ISSUEWITHLOGINWITHSERVER;
	}
}
