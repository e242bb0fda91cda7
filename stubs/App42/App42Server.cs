// Stand-in for the App42 cloud SDK and the game's server: the one store behind every ServiceAPI, its JSON file and clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace com.shephertz.app42.paas.sdk.csharp
{
	/// <summary>
	/// The server behind the SDK. The file holds
	/// {"users":{NAME:{"password":..,"email":..}},"storage":{DB:{COLLECTION:[{"docId":..,"createdAt":..,"updatedAt":..,"doc":{..}}]}}};
	/// docId and the times may be left out when seeding by hand.
	/// </summary>
	public static class App42Server
	{
		internal class UserRecord { public string Password; public string Email; }
		internal class Doc { public string Id; public string Body; public string CreatedAt; public string UpdatedAt; }

		internal static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly JsonSerializerOptions FileOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true };

		internal static Dictionary<string, UserRecord> Users = new Dictionary<string, UserRecord>();
		static Dictionary<string, Dictionary<string, List<Doc>>> storage = new Dictionary<string, Dictionary<string, List<Doc>>>();
		static string dataFile;

		/// <summary>The server's clock: custom code "Custom" and document times read it.</summary>
		public static Func<DateTime> Clock = () => DateTime.Now;

		/// <summary>Setting it loads the file when it exists (else the store is kept); every write then saves to it.</summary>
		public static string DataFile
		{
			get { return dataFile; }
			set
			{
				dataFile = value;
				if (value != null && File.Exists(value)) Load();
			}
		}

		public static void Reset()
		{
			Users = new Dictionary<string, UserRecord>();
			storage = new Dictionary<string, Dictionary<string, List<Doc>>>();
			dataFile = null;
			Clock = () => DateTime.Now;
		}

		internal static string Now()
		{
			return Clock().ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>The documents of a collection; a collection that does not exist yet is created only when create is set.</summary>
		internal static List<Doc> Collection(string db, string collection, bool create)
		{
			Dictionary<string, List<Doc>> collections;
			if (!storage.TryGetValue(db, out collections))
			{
				if (!create) return new List<Doc>();
				storage[db] = collections = new Dictionary<string, List<Doc>>();
			}
			List<Doc> docs;
			if (!collections.TryGetValue(collection, out docs))
			{
				docs = new List<Doc>();
				if (create) collections[collection] = docs;
			}
			return docs;
		}

		/// <summary>Runs work and hands its result to OnSuccess, or its App42Exception to OnException, before returning.</summary>
		internal static void Call(App42CallBack callBack, Func<object> work)
		{
			object result;
			try
			{
				result = work();
			}
			catch (App42Exception e)
			{
				Deliver(() => callBack.OnException(e));
				return;
			}
			Deliver(() => callBack.OnSuccess(result));
		}

		// A callback that throws does not reach the caller, as with the asynchronous SDK; it is logged.
		static void Deliver(Action answer)
		{
			try
			{
				answer();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("App42 callback threw: " + e);
			}
		}

		internal static void Save()
		{
			if (dataFile == null) return;
			JsonObject users = new JsonObject();
			foreach (KeyValuePair<string, UserRecord> user in Users)
				users[user.Key] = new JsonObject { ["password"] = user.Value.Password, ["email"] = user.Value.Email };
			JsonObject dbs = new JsonObject();
			foreach (KeyValuePair<string, Dictionary<string, List<Doc>>> db in storage)
			{
				JsonObject collections = new JsonObject();
				foreach (KeyValuePair<string, List<Doc>> collection in db.Value)
				{
					JsonArray docs = new JsonArray();
					foreach (Doc doc in collection.Value)
						docs.Add(new JsonObject { ["docId"] = doc.Id, ["createdAt"] = doc.CreatedAt, ["updatedAt"] = doc.UpdatedAt, ["doc"] = JsonNode.Parse(doc.Body) });
					collections[collection.Key] = docs;
				}
				dbs[db.Key] = collections;
			}
			File.WriteAllText(dataFile, new JsonObject { ["users"] = users, ["storage"] = dbs }.ToJsonString(FileOut));
		}

		static void Load()
		{
			JsonObject root = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
			Users = new Dictionary<string, UserRecord>();
			storage = new Dictionary<string, Dictionary<string, List<Doc>>>();
			if (root["users"] is JsonObject users)
				foreach (KeyValuePair<string, JsonNode> user in users)
					Users[user.Key] = new UserRecord { Password = (string)user.Value["password"], Email = (string)user.Value["email"] };
			if (root["storage"] is JsonObject dbs)
				foreach (KeyValuePair<string, JsonNode> db in dbs)
					foreach (KeyValuePair<string, JsonNode> collection in db.Value.AsObject())
					{
						List<Doc> docs = Collection(db.Key, collection.Key, true);
						foreach (JsonNode doc in collection.Value.AsArray())
							docs.Add(new Doc
							{
								Id = (string)doc["docId"] ?? Guid.NewGuid().ToString("N"),
								CreatedAt = (string)doc["createdAt"] ?? Now(),
								UpdatedAt = (string)doc["updatedAt"] ?? (string)doc["createdAt"] ?? Now(),
								Body = doc["doc"].ToJsonString(JsonOut),
							});
					}
		}
	}
}
