using UnityEngine;

/// <summary>
/// Whether the weekly reward's picture and list have been loaded; the reward hall clears both
/// before each fetch.
/// </summary>
public class LoadReward
{
	public static bool IsRewardPicLoad = false;
	public static bool IsRewardListLoad = false;
}
