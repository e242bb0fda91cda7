using UnityEngine;

/// <summary>
/// The two batsmen at the crease during a match: the striker (BatsmanObject) and the runner.
/// </summary>
public class BatsmanScript : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static BatsmanScript SharedInstance
	{
		get
		{
			if (BatsmanScript._instance == null)
			{
				BatsmanScript._instance = (UnityEngine.Object.FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript);
			}
			return BatsmanScript._instance;
		}
	}

	private static BatsmanScript _instance = null;

	/// <summary>
	/// Takes the striker and the runner from the batting side by GameManager's BatsManIndex and
	/// RunnerIndex: the player's team when the prefs of the mode say the user bats, else the
	/// opponent's, as the selection screens decide.
	/// </summary>
	public void setBatsManDetailsObject()
	{
		GameManager gm = GameManager.SharedInstance;
		System.Collections.Generic.List<Player_Details> team = (PlayerPrefs.GetInt(gm.DataPrefix + "isPlayerBatting") == 1) ? gm.PlayerTeam : gm.OpponentTeam;
		BatsmanObject = team[gm.BatsManIndex];
		RunnerObject = team[gm.RunnerIndex];
	}

	public Player_Details BatsmanObject;

	public Player_Details RunnerObject;
}
