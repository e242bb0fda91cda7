using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Reads documents of one collection from the server, looked up by key and value; each fetch
/// leaves its answer in the static fields of its response class, which the screens poll.
/// </summary>
public class DataFetcher
{
	private ServiceAPI sp;
	private string dbName;
	private string collectionName;
	private string key;
	private string value;

	public DataFetcher(ServiceAPI sp, string dbName, string collectionName, string key, string value)
	{
		this.sp = sp;
		this.dbName = dbName;
		this.collectionName = collectionName;
		this.key = key;
		this.value = value;
	}

	// The player's record
	/// <summary>
	/// The player's document read back: user name, coins, runs, power-ups and level replace the
	/// local ones (GameManager and PlayerPrefs). Without a document the local ones stay.
	/// </summary>
	public void FetchData()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new PlayerDataCallBack());
	}

	/// <summary>
	/// Is the chosen user name free? Taken: the "UserName Already Exist" popup. Free:
	/// IsUserNameNotExists is set and the user is created (ServerSignUpmanager).
	/// </summary>
	public void FetchDataForSignUpValidation()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new SignUpValidationCallBack());
	}

	class PlayerDataCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			LitJson.JsonData data = FirstDoc(response);
			GameManager gm = GameManager.SharedInstance;
			ConstantUserLogin.userName = (string)data["Usename"];
			gm.Total_Coins = int.Parse((string)data["coins"]);
			gm.Total_Runs = int.Parse((string)data["runs"]);
			gm.Total_PowerUp = int.Parse((string)data["powerUps"]);
			gm.Weekly_Total_PowerUp = int.Parse((string)data["weeklyPowerUps"]);
			gm.Total_level = int.Parse((string)data["levels"]);
			PlayerPrefs.SetInt("Initial_coin", gm.Total_Coins);
			PlayerPrefs.SetInt("Total_Runs", gm.Total_Runs);
			PlayerPrefs.SetInt("Total_PowerUp", gm.Total_PowerUp);
			PlayerPrefs.SetInt("WTotal_PowerUp", gm.Weekly_Total_PowerUp);
			PlayerPrefs.SetInt("Total_level", gm.Total_level);
		}

		public void OnException(Exception e)
		{
		}
	}

	class SignUpValidationCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			GameManager.currentPopUp = POP_TYPE.USERNAMEALREADYEXIST;
		}

		public void OnException(Exception e)
		{
			FetchDataResponse.IsUserNameNotExists = true;
			GameManager.SharedInstance.ServerSignUpmanager();
		}
	}

	// The weekly tournament
	/// <summary>
	/// Every weekly score of the collection, highest first, into FetchRewardDataResponse.myRewardDataList;
	/// the answer hides the loader.
	/// </summary>
	public void FetchRewardData()
	{
		sp.BuildStorageService().FindAllDocuments(dbName, collectionName, new RewardDataCallBack());
	}

	/// <summary>
	/// The week's reward document ("WeeklyTournamentNo"): found, the week's number goes to the
	/// "WeeklyTournamentNo" pref and the weekly tournament is allowed; not found, it is not.
	/// </summary>
	public void FetchRewardinfo()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new RewardInfoCallBack());
	}

	/// <summary>
	/// The player's record among the current winners: its userName becomes the RewardUserName of the
	/// listed rewards.
	/// </summary>
	public void FetchRewardWinnerData()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new RewardWinnerCallBack());
	}

	/// <summary>
	/// The player's weekly score read back into the "Weekly_Tournament_TotalRuns" pref.
	/// </summary>
	public void FetchCurrentUserRewardData()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new CurrentUserRewardCallBack());
	}

	/// <summary>
	/// The banner texts of the main menu: the document's field named type (shown while the weekly
	/// tournament is allowed) and its "status" field (shown otherwise).
	/// </summary>
	public void Fetch_WeeklyPopmessage(string type)
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new WeeklyPopMessageCallBack(type));
	}

	static LitJson.JsonData FirstDoc(object response)
	{
		return LitJson.JsonMapper.ToObject(((com.shephertz.app42.paas.sdk.csharp.storage.Storage)response).GetJsonDocList()[0].GetJsonDoc());
	}

	class RewardDataCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			List<RewardDatabase> list = new List<RewardDatabase>();
			foreach (com.shephertz.app42.paas.sdk.csharp.storage.Storage.JSONDocument doc in ((com.shephertz.app42.paas.sdk.csharp.storage.Storage)response).GetJsonDocList())
			{
				LitJson.JsonData data = LitJson.JsonMapper.ToObject(doc.GetJsonDoc());
				RewardDatabase r = new RewardDatabase();
				r.userName = (string)data["userName"];
				r.rewardRun = (int)data["rewardRun"];
				list.Add(r);
			}
			list.Sort((x, y) => y.rewardRun.CompareTo(x.rewardRun));
			FetchRewardDataResponse.myRewardDataList = list;
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader(false);
		}

		// No score yet this week: an empty list.
		public void OnException(Exception e)
		{
			FetchRewardDataResponse.myRewardDataList = new List<RewardDatabase>();
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader(false);
		}
	}

	class RewardInfoCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			PlayerPrefs.SetString("WeeklyTournamentNo", FirstDoc(response)["WeeklyTournamentNo"].ToString());
			GameManager.SharedInstance.isAllowWeeklyTornament = true;
		}

		public void OnException(Exception e)
		{
			GameManager.SharedInstance.isAllowWeeklyTornament = false;
		}
	}

	class RewardWinnerCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			string winner = (string)FirstDoc(response)["userName"];
			foreach (IReward reward in RewardAPI.RewardList)
				reward.RewardUserName = winner;
		}

		public void OnException(Exception e)
		{
		}
	}

	class CurrentUserRewardCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns", (int)FirstDoc(response)["rewardRun"]);
		}

		public void OnException(Exception e)
		{
		}
	}

	class WeeklyPopMessageCallBack : App42CallBack
	{
		private string type;

		public WeeklyPopMessageCallBack(string type)
		{
			this.type = type;
		}

		public void OnSuccess(object response)
		{
			LitJson.JsonData data = FirstDoc(response);
			FetchDataResponse.WeeklyPopMessage = (string)data[type];
			FetchDataResponse.WeeklyStatusMessage = (string)data["status"];
		}

		public void OnException(Exception e)
		{
		}
	}

	// IPL
	/// <summary>
	/// The number of documents in the collection (the 5000-run list), read page by page.
	/// </summary>
	public int FetchNoOfDocumentIn5000IplLeaderBoard()
	{
		int count = 0;
		try
		{
			while (true)
				count += sp.BuildStorageService().FindAllDocuments(dbName, collectionName, 10, count).GetJsonDocList().Count;
		}
		catch (App42NotFoundException)
		{
		}
		return count;
	}

	/// <summary>
	/// Whether the player is on the 5000-run list: found, GameManager.IsIPLRewarded is set.
	/// </summary>
	public void FetchFiveThousandIPLScorer()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new FiveThousandIPLScorerCallBack());
	}

	/// <summary>
	/// The player's IPL runs on the server (the "total" field) into UserIplTotalRunsScored.ServerGetRuns.
	/// </summary>
	public void FetchTotalRunsByUserIPl()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new TotalRunsByUserIPlCallBack());
	}

	/// <summary>
	/// The player's IPL day into UserIplResponse.playerDataForIpl; isGetDailyIPLData tells it came.
	/// </summary>
	public void FetchUserIPLData()
	{
		sp.BuildStorageService().FindDocumentByKeyValue(dbName, collectionName, key, value, new UserIPLDataCallBack());
	}

	class FiveThousandIPLScorerCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			GameManager.SharedInstance.IsIPLRewarded = true;
		}

		public void OnException(Exception e)
		{
		}
	}

	class TotalRunsByUserIPlCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			UserIplTotalRunsScored.ServerGetRuns = (int)FirstDoc(response)["total"];
		}

		public void OnException(Exception e)
		{
		}
	}

	class UserIPLDataCallBack : App42CallBack
	{
		public void OnSuccess(object response)
		{
			UserIplResponse.playerDataForIpl = LitJson.JsonMapper.ToObject<PlayerDataIPLWithoutImage>(((com.shephertz.app42.paas.sdk.csharp.storage.Storage)response).GetJsonDocList()[0].GetJsonDoc());
			UserIplResponse.isGetDailyIPLData = true;
		}

		public void OnException(Exception e)
		{
		}
	}

	public class FetchDataResponse
	{
		/// <summary>
		/// Set when the sign-up check finds no player with the chosen user name.
		/// </summary>
		public static bool IsUserNameNotExists = false;
		public static string WeeklyPopMessage = string.Empty;
		public static string WeeklyStatusMessage = string.Empty;
	}

	public class FetchRewardDataResponse
	{
		/// <summary>
		/// The weekly scores the reward hall lists; null until fetched.
		/// </summary>
		public static List<RewardDatabase> myRewardDataList = null;
	}

	public class FetchDataResponseOfIPL
	{
		/// <summary>
		/// The T20 fixture per server date (the "currentDateFromServer" pref).
		/// </summary>
		public static Dictionary<string, MatchInfo> matchDetails = new Dictionary<string, MatchInfo>();

		public class MatchInfo
		{
			/// <summary>
			/// The day's matches: each entry holds the two team names.
			/// </summary>
			public Dictionary<int, List<string>> teamsOFGroup = new Dictionary<int, List<string>>();
			public string GroupAStartTime = string.Empty;
			public string GroupBStartTime = string.Empty;
		}
	}
}
