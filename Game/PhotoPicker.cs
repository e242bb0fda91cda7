using UnityEngine;
using Facebook;

/// <summary>
/// Picks the player's picture; the login chooser checks for a Facebook picture when the player
/// signs in with Facebook.
/// </summary>
public class PhotoPicker
{
	public static PhotoPicker _photopicker = new PhotoPicker();

	/// <summary>
	/// The picture comes from a Facebook session: without one, the player is asked to sign in.
	/// </summary>
	public void CheckForFB()
	{
		if (!FB.IsLoggedIn)
		{
			GameManager.SharedInstance.myfbloginmanager.Login();
		}
	}
}
