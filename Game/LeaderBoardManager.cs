using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

/// <summary>
/// Fetches the players of the leaderboard collection into playerdatalist, which
/// DisplayLeaderBoard draws.
/// </summary>
public class LeaderBoardManager : ILeaderBoard, App42CallBack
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
		LeaderBoardManager board = new LeaderBoardManager();
		sp.BuildStorageService().FindAllDocuments(dbName, collectionName, board);
		return board;
	}

	/// <summary>
	/// Every player's document, most runs first (sortRuns).
	/// </summary>
	public void OnSuccess(object response)
	{
		List<PlayerDatabase> list = new List<PlayerDatabase>();
		foreach (Storage.JSONDocument doc in ((Storage)response).GetJsonDocList())
		{
			LitJson.JsonData data = LitJson.JsonMapper.ToObject(doc.GetJsonDoc());
			PlayerDatabase pdb = new PlayerDatabase();
			pdb.Usename = (string)data["Usename"];
			pdb.runs = (string)data["runs"];
			pdb.coins = (string)data["coins"];
			pdb.sortRuns = (int)data["sortRuns"];
			list.Add(pdb);
		}
		list.Sort((x, y) => y.sortRuns.CompareTo(x.sortRuns));
		playerDatabase = list;
	}

	/// <summary>
	/// No player stored yet: the board stays empty.
	/// </summary>
	public void OnException(Exception e)
	{
	}
}
