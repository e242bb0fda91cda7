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
	public void FetchData()
	{
	}

	public void FetchDataForSignUpValidation()
	{
	}

	// The weekly tournament
	public void FetchRewardData()
	{
	}

	public void FetchRewardinfo()
	{
	}

	public void FetchRewardWinnerData()
	{
	}

	public void FetchCurrentUserRewardData()
	{
	}

	public void Fetch_WeeklyPopmessage(string type)
	{
	}

	// IPL
	public int FetchNoOfDocumentIn5000IplLeaderBoard()
	{
		return 0;
	}

	public void FetchFiveThousandIPLScorer()
	{
	}

	public void FetchTotalRunsByUserIPl()
	{
	}

	public void FetchUserIPLData()
	{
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
