/*
 * Runs once on Start and credits coins in the App42 storage collection GlobalLeaderBoard of
 * database CRICKET. It reads documents page by page with blocking FindAllDocuments calls. Each
 * document with a "coins" key and no isCoinUpdate of "1" gets 1000 more coins and the flag,
 * written through AddOrUpdateKeys. The writes report back to UpdateCallBack, which only logs their
 * responses or exceptions.
 */
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateRecords : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        updateData();
    }

    private void updateData()
    {
            ServiceAPI sp = new ServiceAPI("YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY");
            // One storage client serves both the paged reads and the per-document writes.
            StorageService stroageService = sp.BuildStorageService();
            int limitToUpdate = 50;
            int offSet = 0;
            
            string databaseName = "CRICKET";
            string collectionName = "GlobalLeaderBoard";
            int coinLimitToAdd = 1000;
            // Pages are read 50 at a time at offsets 0, 50, 100 and so on. The loop ends when an
            // App42Exception is thrown: past the last page, or reported when it is another error.
            while (true)
            {
                try
                {
                    Storage storageObj = stroageService.FindAllDocuments(databaseName, collectionName, limitToUpdate, offSet);
                    Debug.Log(storageObj);
                    IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList();
                    foreach (Storage.JSONDocument jsonDocObj in jsonDocList)
                    {
                        Hashtable jobj = MiniJSON.jsonDecode(jsonDocObj.GetJsonDoc()) as Hashtable;
                        // Values are read with "as string", so a non-string isCoinUpdate reads as
                        // null and that document is credited.
                        if (jobj.ContainsKey("coins") && (jobj["isCoinUpdate"] as string) != "1")
                        {
                            try
                            {
                                string coins = jobj["coins"] as string;
                                Debug.Log(coins);
                                int dbcoin = 0;
                                // A missing, non-string or non-numeric coins value counts as 0.
                                // Example: "250" becomes 1250 and is stored as "1250"; "abc" is
                                // stored as "1000".
                                dbcoin = int.TryParse(coins, out dbcoin) ? dbcoin : 0;
                                int updatedAmt = (dbcoin + coinLimitToAdd);
                                Hashtable storageHashTable = new Hashtable();
                                storageHashTable.Add("coins", updatedAmt + string.Empty);
                                // A document marked with isCoinUpdate is skipped on later runs.
                                storageHashTable.Add("isCoinUpdate", "1");
                                string jsonDocumentString = MiniJSON.jsonEncode(storageHashTable);
                                // The loop does not wait for this write; its outcome arrives at
                                // UpdateCallBack. An exception thrown here is logged by the inner
                                // catch, and the loop goes on with the next document.
                                stroageService.AddOrUpdateKeys(databaseName, collectionName, jsonDocObj.GetDocId(), jsonDocumentString, new UpdateCallBack());
                            }
                            catch (System.Exception e)
                            {
                                Debug.Log("exception" + e);
                            }
                        }
                    }
                    // The offset advances only after a whole page has been handled.
                    offSet = offSet + limitToUpdate;
                }
                catch (App42NotFoundException)
                {
                    // This is the normal exit, when the offset passes the last document or the
                    // collection is empty.
                    break;
                }
                catch (App42Exception e)
                {
                    Debug.Log("exception" + e);
                    break;
                }
            }
    }
}

/// <summary>
/// Receives the results of the AddOrUpdateKeys calls and only writes them to the App42 console log.
/// </summary>
public class UpdateCallBack : App42CallBack
{
    public void OnSuccess(object response)
    {
        // Assumes the response is a Storage object, then logs the database, the collection, and
        // each returned document's id, body and timestamps.
        Storage storageObj = (Storage)response;
        App42Log.Console("dbName is " + storageObj.GetDbName());
        App42Log.Console("collection Name is " + storageObj.GetCollectionName());
        IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList();
        for (int i = 0; i < jsonDocList.Count; i++)
        {
            App42Log.Console("objectId is " + jsonDocList[i].GetDocId());
            App42Log.Console("jsonDoc is " + jsonDocList[i].GetJsonDoc());
            App42Log.Console("CreatedAt is : " + jsonDocList[i].GetCreatedAt());
            App42Log.Console("UpdatedAt is : " + jsonDocList[i].GetUpdatedAt());
        }
    }
    public void OnException(System.Exception e)
    {
        // A failed write is only logged, so that document keeps no flag and is credited again on
        // the next run.
        App42Log.Console("Exception : " + e);
    }
}
