using UnityEngine;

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

	public void LoginSuccess()
	{
	}

	public void ReauthSuccess()
	{
	}

	public bool IsSessionValid()
	{
		return false;
	}

	public bool IsPermission(string[] permission)
	{
		return false;
	}

	public void Request(string a, TypeOFRequest t)
	{
	}

	public void GetLeaderBoard(string fbappid)
	{
	}
}
