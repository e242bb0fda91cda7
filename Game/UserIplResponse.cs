using UnityEngine;

/// <summary>
/// The player's IPL day as last read from the server; RetryToFetchIPLData asks again until
/// isGetDailyIPLData is set.
/// </summary>
public class UserIplResponse
{
	public static PlayerDataIPLWithoutImage playerDataForIpl = new PlayerDataIPLWithoutImage();
	public static bool isGetDailyIPLData = false;
}
