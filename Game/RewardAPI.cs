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

	/// <summary>
	/// Adds a Reward to RewardList for each document of "WeeklyRewardData" (WeeklyRewardName,
	/// WeeklyRewardDescription, WeeklyRewardCoins, and WeeklyRewardImage, the picture's address,
	/// where the reward has one: it is downloaded into RewardPic).
	/// </summary>
	public void FetchRewards()
	{
		sp.BuildStorageService().FindAllDocuments(GameManager.dbName, "WeeklyRewardData", new RewardCallBack());
	}

	class RewardCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			foreach (com.shephertz.app42.paas.sdk.csharp.storage.Storage.JSONDocument doc in ((com.shephertz.app42.paas.sdk.csharp.storage.Storage)response).GetJsonDocList())
			{
				LitJson.JsonData data = LitJson.JsonMapper.ToObject(doc.GetJsonDoc());
				Reward reward = new Reward();
				reward.RewardName = (string)data["WeeklyRewardName"];
				reward.RewardDescription = (string)data["WeeklyRewardDescription"];
				reward.RewardCoins = (int)data["WeeklyRewardCoins"];
				if (data.ContainsKey("WeeklyRewardImage"))
				{
					reward.ServerAddress0fRewardImage = (string)data["WeeklyRewardImage"];
					WWW www = new WWW(reward.ServerAddress0fRewardImage);
					if (www.error == null)
					{
						reward.RewardPic = www.texture;
						LoadReward.IsRewardPicLoad = true;
					}
				}
				RewardList.Add(reward);
			}
			LoadReward.IsRewardListLoad = true;
		}

		public void OnException(System.Exception e)
		{
		}
	}
}
