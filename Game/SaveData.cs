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
	/// Inserts the document, or updates the one already stored for the same player (the same "id").
	/// </summary>
	public void Tosavedata()
	{
		Store(false);
	}

	/// <summary>
	/// Stores the player's IPL day when the player logs out: the day's document with the same "id"
	/// is replaced, or the document is added when there is none. Its answer ends the logout.
	/// </summary>
	public void UpdateDataBaseForLogout()
	{
		Store(true);
	}

	void Store(bool isLogOut)
	{
		System.Collections.Hashtable doc = (System.Collections.Hashtable)MiniJSON.jsonDecode(json);
		sp.BuildStorageService().UpdateDocumentByKeyValue(dbName, collectionName, "id", (string)doc["id"], json, new IplDayCallBack(this, isLogOut));
	}

	/// <summary>
	/// Stores the player's IPL day once the reward is given, as UpdateDataBaseForLogout does.
	/// </summary>
	public void ToIplUserRewardsavedata()
	{
		Store(false);
	}

	// The update found no document of the player's: it is inserted. The logout's post, once
	// stored, takes the logged-out player to the login chooser.
	class IplDayCallBack : App42CallBack
	{
		private SaveData data;
		private bool isLogOut;

		public IplDayCallBack(SaveData data, bool isLogOut)
		{
			this.data = data;
			this.isLogOut = isLogOut;
		}

		public void OnSuccess(object response)
		{
			GameManager gm = GameManager.SharedInstance;
			if (!isLogOut || !gm.isUserAllowToLogOut)
				return;
			gm.isUserAllowToLogOut = false;
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoaderForIPL(false);
			GameStates.SetCurrent_State_TO(GAME_STATE.MAINMENU_FBLOGIN);
		}

		public void OnException(System.Exception e)
		{
			if (e is App42NotFoundException)
				data.sp.BuildStorageService().InsertJSONDocument(data.dbName, data.collectionName, data.json, this);
		}
	}
}
