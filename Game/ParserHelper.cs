using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the map/reduce answers of the IPL day: runs and supporters per team, and the tournament
/// total. MapReduceResponse clears the table of its request before each parse.
/// </summary>
public class ParserHelper
{
	public static int totalTournamentScore = 0;

	/// <summary>
	/// The day's runs per registered team.
	/// </summary>
	public static Dictionary<string, int> DataOfDailyRunsForTeam = new Dictionary<string, int>();

	/// <summary>
	/// The number of supporters per registered team.
	/// </summary>
	public static Dictionary<string, int> DataOfSuppoterCount = new Dictionary<string, int>();

	/// <summary>
	/// The answer is the JSON text [{"_id":team,"value":reduced},..]: each team's value goes to the
	/// request's table, or every value is added to totalTournamentScore.
	/// </summary>
	public static void GetParse(object response, GameManager.TypeOfMapReduceRequest request)
	{
		foreach (Hashtable row in (ArrayList)MiniJSON.jsonDecode((string)response))
		{
			int value = Convert.ToInt32(row["value"]);
			switch (request)
			{
				case GameManager.TypeOfMapReduceRequest.TOTALDAILYRUNS:
					DataOfDailyRunsForTeam[(string)row["_id"]] = value;
					break;
				case GameManager.TypeOfMapReduceRequest.TOTALSUPPORTER:
					DataOfSuppoterCount[(string)row["_id"]] = value;
					break;
				case GameManager.TypeOfMapReduceRequest.TOURNAMENTTOTALSCORE:
					totalTournamentScore += value;
					break;
			}
		}
	}
}
