using UnityEngine;

/// <summary>
/// One row of the weekly reward hall: a player's name, weekly runs and picture.
/// </summary>
public class RewardDatabase
{
	public string userName = string.Empty;
	public int rewardRun;
	public Texture2D Pic;
}
