using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	/// <summary>
	/// The answer to creating a user on the server. The screens poll isSuccesfulLogin each frame:
	/// the login chooser, the login and sign-up forms and the splash move on to the main menu once
	/// it is set, and logout clears it.
	/// </summary>
	public class UserResponse : App42CallBack
	{
		public static bool isSuccesfulLogin = false;

		public void OnSuccess(object response)
		{
			isSuccesfulLogin = true;
		}

		/// <summary>
		/// A user with the same id already exists, or the server failed: the form is enabled again
		/// and the popup says which.
		/// </summary>
		public void OnException(Exception e)
		{
			isSuccesfulLogin = false;
			GameManager.isTryToConnectServer = false;
			GameManager.currentPopUp = (e is App42Exception) ? POP_TYPE.ALREADY_EXIST_USER : POP_TYPE.ISSUEWITHLOGINWITHSERVER;
		}
	}
}
