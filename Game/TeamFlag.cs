using UnityEngine;

/// <summary>
/// The flag of one T20 team, kept in GameManager.T20_Teams by team name; a Downloader fills it.
/// </summary>
public class TeamFlag
{
	/// <summary>
	/// Null until the download succeeds.
	/// </summary>
	public Texture2D flag;
}
