using UnityEngine;
using Facebook;

/// <summary>
/// Signs the player in with Facebook; the data comes back through the FacebookDataReciever.
/// </summary>
public class FaceBookLoginmanager
{
	/// <summary>
	/// The signed-in Facebook user's name, which the welcome banner greets.
	/// </summary>
	public static string FacebookUsername = null;

	private FacebookDataReciever dataReciever;

	public FaceBookLoginmanager(FacebookDataReciever dataReciever)
	{
		this.dataReciever = dataReciever;
	}

	public void Init()
	{
		FB.Init();
	}

	/// <summary>
	/// A refused sign-in shows the Facebook connectivity popup, whose OK plays as guest and
	/// Refresh retries.
	/// </summary>
	public void Login()
	{
		if (FB.Login())
		{
			dataReciever.LoginSuccess();
		}
		else
		{
			GameManager.currentPopUp = POP_TYPE.ISSUEINFBCONNECTIVITY;
		}
	}
}
