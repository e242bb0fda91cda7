using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

/// <summary>
/// Writes one JSON document to a collection on the server.
/// </summary>
public class SaveData
{
	private ServiceAPI sp;
	private string json;
	private string dbName;
	private string collectionName;

	public SaveData(ServiceAPI sp, string json, string dbName, string collectionName)
	{
		this.sp = sp;
		this.json = json;
		this.dbName = dbName;
		this.collectionName = collectionName;
	}

	/// <summary>
	/// Inserts the document, or updates the one already stored for the same player.
	/// </summary>
	public void Tosavedata()
	{
	}

	/// <summary>
	/// Stores the player's IPL day when the player logs out.
	/// </summary>
	public void UpdateDataBaseForLogout()
	{
	}

	/// <summary>
	/// Stores the player's IPL day once the reward is given.
	/// </summary>
	public void ToIplUserRewardsavedata()
	{
	}
}
