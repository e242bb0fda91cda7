using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Fetches the weekly tournament's rewards into RewardList; the reward hall pictures and describes
/// the first one.
/// </summary>
public class RewardAPI
{
	public static List<IReward> RewardList = new List<IReward>();

	private ServiceAPI sp;

	public RewardAPI(ServiceAPI sp)
	{
		this.sp = sp;
	}

	public void FetchRewards()
	{
	}
}
