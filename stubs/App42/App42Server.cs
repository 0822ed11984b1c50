// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the server's memory
// (JSON documents by database and collection, scores, games), the answers delivered on a later
// frame (Engine.Later), and the load of the remote configuration from the data/ folder next to
// the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace com.shephertz.app42.paas.sdk.csharp
{
	internal class StoredDocument
	{
		public string Id;
		public string Json;
	}

	internal class StoredScore
	{
		public string Id;
		public string GameName;
		public string UserName;
		public double Value;
		public long Order;   // save order, breaks ties between equal values (earlier first)
	}

	internal static class App42Server
	{
		public const string ConfigDatabase = "LudoDB";

		/// <summary>How the answers' JSON text is written (quotes and non-ASCII kept readable).</summary>
		public static readonly JsonSerializerOptions JsonText =
			new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static bool hooked;
		static bool loaded;
		static long counter;        // ids and save order

		// db -> collection -> documents in insertion order
		public static readonly Dictionary<string, Dictionary<string, List<StoredDocument>>> Databases =
			new Dictionary<string, Dictionary<string, List<StoredDocument>>>();
		public static readonly List<StoredScore> Scores = new List<StoredScore>();
		public static readonly Dictionary<string, string> Games = new Dictionary<string, string>();   // name -> description

		/// <summary>Called at the start of every request: hooks the engine once and loads the remote
		/// configuration at first use after start or reset.</summary>
		public static void Use()
		{
			if (!hooked) {
				hooked = true;
				Engine.Resetting += OnResetting;
			}
			if (!loaded) {
				loaded = true;
				LoadConfiguration();
			}
		}

		public static string NewId()
		{
			counter++;
			return counter.ToString("x24");
		}

		public static long NextOrder()
		{
			counter++;
			return counter;
		}

		/// <summary>The answer reaches the callback on a later frame (Engine.Later).</summary>
		public static void Succeed(App42CallBack callback, object response)
		{
			if (callback != null)
				Engine.Later(() => callback.OnSuccess(response));
		}

		public static void Fail(App42CallBack callback, App42Exception error)
		{
			if (callback != null)
				Engine.Later(() => callback.OnException(error));
		}

		static void OnResetting()
		{
			Databases.Clear();
			Scores.Clear();
			Games.Clear();
			counter = 0;
			loaded = false;
		}

		/// <summary>Every data/NAME.json next to the program becomes one document of collection NAME
		/// in database LudoDB.</summary>
		static void LoadConfiguration()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "data");
			if (!Directory.Exists(folder))
				return;
			string[] files = Directory.GetFiles(folder, "*.json");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files) {
				string json = File.ReadAllText(file);
				if (!IsJsonObject(json)) {
					Debug.Log("App42: " + file + " is not a JSON object; not loaded");
					continue;
				}
				string collection = Path.GetFileNameWithoutExtension(file);
				Collection(ConfigDatabase, collection, true).Add(new StoredDocument { Id = NewId(), Json = json });
			}
		}

		public static List<StoredDocument> Collection(string db, string collection, bool create)
		{
			Dictionary<string, List<StoredDocument>> collections;
			if (!Databases.TryGetValue(db ?? "", out collections)) {
				if (!create)
					return null;
				collections = new Dictionary<string, List<StoredDocument>>();
				Databases[db ?? ""] = collections;
			}
			List<StoredDocument> docs;
			if (!collections.TryGetValue(collection ?? "", out docs)) {
				if (!create)
					return null;
				docs = new List<StoredDocument>();
				collections[collection ?? ""] = docs;
			}
			return docs;
		}

		public static bool IsJsonObject(string json)
		{
			if (json == null)
				return false;
			try {
				using (JsonDocument d = JsonDocument.Parse(json))
					return d.RootElement.ValueKind == JsonValueKind.Object;
			} catch (JsonException) {
				return false;
			}
		}

		/// <summary>True when the document's top-level property key, in its string form, equals value
		/// (a number also matches an equal number written differently, "5" and "5.0").</summary>
		public static bool Matches(string json, string key, string value)
		{
			if (key == null || value == null)
				return false;
			try {
				using (JsonDocument d = JsonDocument.Parse(json)) {
					JsonElement e;
					if (d.RootElement.ValueKind != JsonValueKind.Object || !d.RootElement.TryGetProperty(key, out e))
						return false;
					switch (e.ValueKind) {
						case JsonValueKind.String:
							return e.GetString() == value;
						case JsonValueKind.Number:
							double a, b;
							if (e.GetRawText() == value)
								return true;
							return e.TryGetDouble(out a)
								&& double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out b)
								&& a == b;
						case JsonValueKind.True:
							return value == "true" || value == "True";
						case JsonValueKind.False:
							return value == "false" || value == "False";
						case JsonValueKind.Null:
							return value == "null";
						default:
							return e.GetRawText() == value;
					}
				}
			} catch (JsonException) {
				return false;
			}
		}
	}
}
