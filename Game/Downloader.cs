using System;
using System.Collections;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

/// <summary>
/// Fetches one T20 team's flag from the server into its TeamFlag; the fixture Loader makes one per
/// team it has not seen yet. The team's document in "T20TEAMFLAGS" ("teamName", "flagUrl") says
/// where the image is; a team without one, or a failed download, keeps no flag.
/// </summary>
public class Downloader : App42CallBack
{
	private TeamFlag teamFlag;

	public Downloader(ServiceAPI sp, string teamName, TeamFlag teamFlag)
	{
		this.teamFlag = teamFlag;
		sp.BuildStorageService().FindDocumentByKeyValue(GameManager.dbName, "T20TEAMFLAGS", "teamName", teamName, this);
	}

	public void OnSuccess(object response)
	{
		Hashtable doc = (Hashtable)MiniJSON.jsonDecode(((Storage)response).GetJsonDocList()[0].GetJsonDoc());
		WWW www = new WWW((string)doc["flagUrl"]);
		if (www.error == null)
			teamFlag.flag = www.texture;
	}

	public void OnException(Exception e)
	{
	}
}
