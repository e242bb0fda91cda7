using UnityEngine;

/// <summary>
/// The IPL runs the server holds for the player, saved as "UserPreviousIPlRuns" at the end of an
/// IPL match and cleared on logout.
/// </summary>
public class UserIplTotalRunsScored
{
	public static int ServerGetRuns = 0;
}
