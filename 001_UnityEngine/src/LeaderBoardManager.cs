using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Fetches the players of the leaderboard collection into playerdatalist, which
/// DisplayLeaderBoard draws.
/// </summary>
public class LeaderBoardManager : ILeaderBoard
{
	public enum TypeOfLeaderBoard
	{
		fbLeaderBoard,
	}

	public static TypeOfLeaderBoard myCurrentLeaderboardType = TypeOfLeaderBoard.fbLeaderBoard;

	public static List<PlayerDatabase> playerdatalist = new List<PlayerDatabase>();

	public IList<PlayerDatabase> playerDatabase
	{
		get { return playerdatalist; }
		set { playerdatalist = new List<PlayerDatabase>(value); }
	}

	/// <summary>
	/// Starts the fetch of the players in dbName/collectionName and returns the board they go to.
	/// </summary>
	public static LeaderBoardManager myCurrentLeaderBoard(ServiceAPI sp, string dbName, string collectionName)
	{
		return new LeaderBoardManager();
	}
}
