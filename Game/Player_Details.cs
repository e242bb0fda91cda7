using UnityEngine;

/// <summary>
/// One player of a side: GetTeamInfo builds the roster, the match updates the batting and bowling
/// figures, and SaveData/GetData keep them as 26 fields joined by '-' (see GameManager.TotalsAndSaves.cs), so
/// the parsed fields are ints and bools and no default value holds a '-'.
/// </summary>
public class Player_Details
{
	public int PlayerId;
	public string Name = string.Empty;

	// Batting
	public string BatsmanTypeLabel = string.Empty;
	public BATSMAN_TYPE batsManType;
	public bool isRightHanded_Batsman;
	public int BatsmanRuns;
	public int Centuries;
	public int Half_Centuries;
	public int Fours;
	public int Sixes;
	public int BallsPlayed;
	public bool isOut = false;
	/// <summary>
	/// A new player can still come in to bat; the selection screens list only available players.
	/// </summary>
	public bool isAvailable = true;
	public string outStatus = string.Empty;
	public float Run_Rate;

	// Bowling
	public string BowlerBowlingTypeLabel = string.Empty;
	public BOWLER_TYPE BowlerBowlingType;
	public BOWLER_HAND_TYPE BowlerHandType;
	public int Wickets;
	public int Maidens;
	public int BowlerExtras;
	public int BowlerRuns;
	public int goodBallsThrown;
	public int Overs;
	public float Bowler_average;
	public int OverCount;
	public bool isBowlerAvailable = true;
}
