/*
 * Describes a reward's coins, text, user name, picture, image server location and days left, all
 * read-write.
 */
using UnityEngine;

public interface IReward{
	int RewardCoins
	{
		get;
		set;
	}

	string RewardDescription
	{
		get;
		set;
	}

	string RewardName
	{
		get;
		set;
	}

	string RewardUserName
	{
		get;
		set;
	}

	Texture2D RewardPic
	{
		get;
		set;
	}

	string ServerAddress0fRewardImage
	{
		get;
		set;
	}

	string DaysLefttoGetReward
	{
		get;
		set;
	}

}
