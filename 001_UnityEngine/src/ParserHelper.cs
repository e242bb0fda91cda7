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

	public static void GetParse(object response, GameManager.TypeOfMapReduceRequest request)
	{
	}
}
