using UnityEngine;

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
	}

	public void Login()
	{
	}
}
