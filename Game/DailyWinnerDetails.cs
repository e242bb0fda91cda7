using UnityEngine;

/// <summary>
/// The two teams of the previous day's T20 result. Both stay empty until the server says otherwise,
/// and PostIPLDataForLogout skips the reward check while realTeam_1 is empty.
/// </summary>
public class DailyWinnerDetails
{
	public static string realTeam_1 = string.Empty;
	public static string realTeam_2 = string.Empty;
}
