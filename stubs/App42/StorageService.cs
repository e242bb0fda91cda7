// Stand-in for the App42 cloud SDK and the game's server: JSON document storage per database and collection, with map/reduce run by Jint.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Jint;
using Jint.Native;
using Doc = com.shephertz.app42.paas.sdk.csharp.App42Server.Doc;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	/// <summary>What a storage call answers: the documents it found or wrote, as they were then.</summary>
	public class Storage
	{
		readonly string dbName;
		readonly string collectionName;
		readonly IList<JSONDocument> jsonDocList;

		internal Storage(string dbName, string collectionName, IEnumerable<Doc> docs)
		{
			this.dbName = dbName;
			this.collectionName = collectionName;
			jsonDocList = docs.Select(d => new JSONDocument(d)).ToList();
		}

		public string GetDbName() { return dbName; }
		public string GetCollectionName() { return collectionName; }
		public IList<JSONDocument> GetJsonDocList() { return jsonDocList; }

		public class JSONDocument
		{
			readonly string jsonDoc, docId, createdAt, updatedAt;

			internal JSONDocument(Doc doc)
			{
				jsonDoc = doc.Body;
				docId = doc.Id;
				createdAt = doc.CreatedAt;
				updatedAt = doc.UpdatedAt;
			}

			public string GetJsonDoc() { return jsonDoc; }
			public string GetDocId() { return docId; }
			public string GetCreatedAt() { return createdAt; }
			public string GetUpdatedAt() { return updatedAt; }
		}
	}

	/// <summary>Each call with a callback answers OnSuccess(Storage), except MapReduce (a JSON string), or OnException(App42Exception).</summary>
	public class StorageService
	{
		internal StorageService()
		{
		}

		public void InsertJSONDocument(string dbName, string collectionName, string json, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string now = App42Server.Now();
				Doc doc = new Doc { Id = Guid.NewGuid().ToString("N"), Body = ParseObject(json).ToJsonString(App42Server.JsonOut), CreatedAt = now, UpdatedAt = now };
				App42Server.Collection(dbName, collectionName, true).Add(doc);
				App42Server.Save();
				return new Storage(dbName, collectionName, new[] { doc });
			});
		}

		/// <summary>Documents whose top-level key holds value (a string's text, or the JSON text of any other value).</summary>
		public void FindDocumentByKeyValue(string dbName, string collectionName, string key, string value, App42CallBack callBack)
		{
			App42Server.Call(callBack, () => new Storage(dbName, collectionName, Matching(dbName, collectionName, key, value)));
		}

		public void FindAllDocuments(string dbName, string collectionName, App42CallBack callBack)
		{
			App42Server.Call(callBack, () => new Storage(dbName, collectionName, All(dbName, collectionName)));
		}

		/// <summary>A page of max documents from offset; throws App42NotFoundException when offset is past the last document.</summary>
		public Storage FindAllDocuments(string dbName, string collectionName, int max, int offset)
		{
			List<Doc> docs = App42Server.Collection(dbName, collectionName, false);
			if (offset >= docs.Count)
				throw new App42NotFoundException("No documents in " + dbName + "/" + collectionName + " from offset " + offset + ".");
			return new Storage(dbName, collectionName, docs.Skip(offset).Take(max));
		}

		/// <summary>Replaces the body of every document whose key holds value.</summary>
		public void UpdateDocumentByKeyValue(string dbName, string collectionName, string key, string value, string newJsonDoc, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				string body = ParseObject(newJsonDoc).ToJsonString(App42Server.JsonOut);
				List<Doc> docs = Matching(dbName, collectionName, key, value);
				foreach (Doc doc in docs)
				{
					doc.Body = body;
					doc.UpdatedAt = App42Server.Now();
				}
				App42Server.Save();
				return new Storage(dbName, collectionName, docs);
			});
		}

		/// <summary>Sets the keys of json in the document with docId, keeping its other keys.</summary>
		public void AddOrUpdateKeys(string dbName, string collectionName, string docId, string json, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				JsonObject keys = ParseObject(json);
				Doc doc = App42Server.Collection(dbName, collectionName, false).FirstOrDefault(d => d.Id == docId);
				if (doc == null)
					throw new App42NotFoundException("No document " + docId + " in " + dbName + "/" + collectionName + ".");
				JsonObject body = ParseObject(doc.Body);
				foreach (KeyValuePair<string, JsonNode> item in keys)
					body[item.Key] = item.Value == null ? null : item.Value.DeepClone();
				doc.Body = body.ToJsonString(App42Server.JsonOut);
				doc.UpdatedAt = App42Server.Now();
				App42Server.Save();
				return new Storage(dbName, collectionName, new[] { doc });
			});
		}

		/// <summary>
		/// Calls mapFunction with each document as this, collecting emit(key, value); then reduceFunction(key, values) for
		/// each key (Array.sum is provided; an undefined key counts as null). Answers the JSON text [{"_id":key,"value":reduced},..] in the order keys were first emitted.
		/// </summary>
		public void MapReduce(string dbName, string collectionName, string mapFunction, string reduceFunction, App42CallBack callBack)
		{
			App42Server.Call(callBack, () =>
			{
				try
				{
					Engine engine = new Engine();
					engine.Execute(
						"var __groups = {}, __keys = [];" +
						"function emit(k, v) { if (k === undefined) k = null; var s = JSON.stringify(k); if (!(s in __groups)) { __groups[s] = []; __keys.push(k); } __groups[s].push(v); }" +
						"Array.sum = function (a) { var s = 0; for (var i = 0; i < a.length; i++) s += a[i]; return s; };");
					JsValue map = engine.Evaluate("(" + mapFunction + ")");
					foreach (Doc doc in App42Server.Collection(dbName, collectionName, false))
					{
						engine.SetValue("__doc", doc.Body);
						engine.Invoke(map, engine.Evaluate("JSON.parse(__doc)"), new object[0]);
					}
					engine.SetValue("__reduce", engine.Evaluate("(" + reduceFunction + ")"));
					return engine.Evaluate("JSON.stringify(__keys.map(function (k) { return { _id: k, value: __reduce(k, __groups[JSON.stringify(k)]) }; }))").AsString();
				}
				catch (Exception e) when (!(e is App42Exception))
				{
					throw new App42Exception("MapReduce failed: " + e.Message);
				}
			});
		}

		static List<Doc> All(string dbName, string collectionName)
		{
			List<Doc> docs = App42Server.Collection(dbName, collectionName, false);
			if (docs.Count == 0)
				throw new App42NotFoundException("No documents in " + dbName + "/" + collectionName + ".");
			return docs.ToList();
		}

		static List<Doc> Matching(string dbName, string collectionName, string key, string value)
		{
			List<Doc> docs = App42Server.Collection(dbName, collectionName, false).Where(d => Holds(d, key, value)).ToList();
			if (docs.Count == 0)
				throw new App42NotFoundException("No document in " + dbName + "/" + collectionName + " with " + key + " = " + value + ".");
			return docs;
		}

		static bool Holds(Doc doc, string key, string value)
		{
			JsonNode node;
			if (!ParseObject(doc.Body).TryGetPropertyValue(key, out node) || node == null)
				return false;
			string text = node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString(App42Server.JsonOut);
			return text == value;
		}

		static JsonObject ParseObject(string json)
		{
			try
			{
				JsonObject obj = JsonNode.Parse(json) as JsonObject;
				if (obj != null) return obj;
			}
			catch (Exception)
			{
			}
			throw new App42Exception("Not a JSON object: " + json);
		}
	}
}
