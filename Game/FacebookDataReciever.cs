using UnityEngine;
using AssemblyCSharp;
using Facebook;

/// <summary>
/// Receives what the Facebook sign-in gives back for FaceBookLoginmanager.
/// </summary>
public class FacebookDataReciever : IPullFacebookData
{
	/// <summary>
	/// The kind of data a Request asks Facebook for.
	/// </summary>
	public enum TypeOFRequest
	{
	}

	/// <summary>
	/// The screens polling the login flag move on to the main menu.
	/// </summary>
	public void LoginSuccess()
	{
		UserResponse.isSuccesfulLogin = true;
	}

	public void ReauthSuccess()
	{
	}

	public bool IsSessionValid()
	{
		return FB.IsLoggedIn;
	}

	/// <summary>
	/// Permissions come with a session; there is none without one.
	/// </summary>
	public bool IsPermission(string[] permission)
	{
		return FB.IsLoggedIn;
	}

	public void Request(string a, TypeOFRequest t)
	{
	}

	public void GetLeaderBoard(string fbappid)
	{
	}
}
