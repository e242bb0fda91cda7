using UnityEngine;

/// <summary>
/// One weekly tournament reward, as RewardAPI fills RewardList.
/// </summary>
public class Reward : IReward
{
	public int RewardCoins { get; set; }

	public string RewardDescription { get; set; }

	public string RewardName { get; set; }

	public string RewardUserName { get; set; }

	public Texture2D RewardPic { get; set; }

	public string ServerAddress0fRewardImage { get; set; }

	public string DaysLefttoGetReward { get; set; }
}
