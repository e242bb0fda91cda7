using UnityEngine;

/// <summary>
/// One player's record on the server: a leaderboard row, and what SavePlayerDataToServer uploads
/// (through PlayerDatabaseWithoutImage). The values are kept as the strings the documents hold.
/// </summary>
public class PlayerDatabase
{
	/// <summary>
	/// The signed-in player's user name; SavePlayerDataToServer uploads nothing while it is empty.
	/// </summary>
	public string Usename = ConstantUserLogin.userName;
	public string runs;
	public string coins;
	public string powerUps;
	public string levels;
	public string weeklyPowerUps;
	/// <summary>
	/// The runs again as a number, for sorting on the server.
	/// </summary>
	public int sortRuns;
	public Texture2D userPic;
}
