using UnityEngine;

/// <summary>
/// Picks the player's picture; the login chooser checks for a Facebook picture when the player
/// signs in with Facebook.
/// </summary>
public class PhotoPicker
{
	public static PhotoPicker _photopicker = new PhotoPicker();

	public void CheckForFB()
	{
	}
}
