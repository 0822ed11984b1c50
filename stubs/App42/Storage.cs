// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the Storage service, JSON
// documents kept by database and collection in memory. Results arrive on a later frame.
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	/// <summary>Documents of one collection as the server answered them.</summary>
	public class Storage : App42Response
	{
		string collectionName;
		List<JSONDocument> jsonDocList = new List<JSONDocument>();

		internal Storage(string collectionName, List<StoredDocument> docs)
		{
			this.collectionName = collectionName;
			foreach (StoredDocument d in docs)
				jsonDocList.Add(new JSONDocument(d.Json));
		}

		public string GetCollectionName() { return collectionName; }
		public IList<JSONDocument> GetJsonDocList() { return jsonDocList; }

		/// <summary>One stored document: its JSON text as stored.</summary>
		public class JSONDocument
		{
			string jsonDoc;

			internal JSONDocument(string jsonDoc)
			{
				this.jsonDoc = jsonDoc;
			}

			public string GetJsonDoc() { return jsonDoc; }
		}
	}

	public class StorageService
	{
		internal StorageService() {}

		/// <summary>Stores the JSON object under a new document id; answers a Storage holding it.</summary>
		public void InsertJSONDocument(string db, string collection, string json, App42CallBack cb)
		{
			App42Server.Use();
			if (!App42Server.IsJsonObject(json)) {
				App42Server.Fail(cb, InvalidJson(json));
				return;
			}
			StoredDocument d = new StoredDocument { Id = App42Server.NewId(), Json = json };
			App42Server.Collection(db, collection, true).Add(d);
			App42Server.Succeed(cb, new Storage(collection, new List<StoredDocument> { d }));
		}

		public void FindAllDocuments(string db, string collection, App42CallBack cb)
		{
			App42Server.Use();
			List<StoredDocument> docs = App42Server.Collection(db, collection, false);
			if (docs == null || docs.Count == 0) {
				App42Server.Fail(cb, NotFound(db, collection, null, null));
				return;
			}
			App42Server.Succeed(cb, new Storage(collection, docs));
		}

		public void FindDocumentByKeyValue(string db, string collection, string key, string value, App42CallBack cb)
		{
			App42Server.Use();
			List<StoredDocument> found = Matching(db, collection, key, value);
			if (found.Count == 0) {
				App42Server.Fail(cb, NotFound(db, collection, key, value));
				return;
			}
			App42Server.Succeed(cb, new Storage(collection, found));
		}

		/// <summary>Replaces the JSON of every matching document with newJson, keeping their ids.</summary>
		public void UpdateDocumentByKeyValue(string db, string collection, string key, string value, string newJson, App42CallBack cb)
		{
			App42Server.Use();
			if (!App42Server.IsJsonObject(newJson)) {
				App42Server.Fail(cb, InvalidJson(newJson));
				return;
			}
			List<StoredDocument> found = Matching(db, collection, key, value);
			if (found.Count == 0) {
				App42Server.Fail(cb, NotFound(db, collection, key, value));
				return;
			}
			foreach (StoredDocument d in found)
				d.Json = newJson;
			App42Server.Succeed(cb, new Storage(collection, found));
		}

		static List<StoredDocument> Matching(string db, string collection, string key, string value)
		{
			List<StoredDocument> found = new List<StoredDocument>();
			List<StoredDocument> docs = App42Server.Collection(db, collection, false);
			if (docs != null) {
				foreach (StoredDocument d in docs) {
					if (App42Server.Matches(d.Json, key, value))
						found.Add(d);
				}
			}
			return found;
		}

		static App42Exception NotFound(string db, string collection, string key, string value)
		{
			string details = "No document found in database '" + db + "', collection '" + collection + "'";
			if (key != null)
				details += " with key '" + key + "' and value '" + value + "'";
			return App42Exception.Fault(404, 2601, "Not Found", details + ".");
		}

		static App42Exception InvalidJson(string json)
		{
			return App42Exception.Fault(400, 2608, "Bad Request", "The passed JSON is not a valid JSON object: " + json);
		}
	}
}
