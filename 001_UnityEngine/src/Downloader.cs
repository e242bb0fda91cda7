using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Fetches one T20 team's flag from the server into its TeamFlag; the fixture Loader makes one per
/// team it has not seen yet.
/// </summary>
public class Downloader
{
	public Downloader(ServiceAPI sp, string teamName, TeamFlag teamFlag)
	{
	}
}
