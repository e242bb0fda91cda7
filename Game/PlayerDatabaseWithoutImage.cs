using UnityEngine;

/// <summary>
/// A PlayerDatabase without its picture: the JSON document stored for the player. The document is
/// found again by "id" (the player's unique id) and by "Usename".
/// </summary>
public class PlayerDatabaseWithoutImage
{
	public string id;
	public string Usename;
	public string runs;
	public string coins;
	public string powerUps;
	public string levels;
	public string weeklyPowerUps;
	public int sortRuns;

	public PlayerDatabaseWithoutImage(PlayerDatabase pdb)
	{
		id = ConstantUserLogin.Uniqueid;
		Usename = pdb.Usename;
		runs = pdb.runs;
		coins = pdb.coins;
		powerUps = pdb.powerUps;
		levels = pdb.levels;
		weeklyPowerUps = pdb.weeklyPowerUps;
		sortRuns = pdb.sortRuns;
	}
}
