// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the server's memory
// (JSON documents by database and collection, scores, games), the answers delivered on a later
// frame (Engine.Later), and the load of the remote configuration from the data/ folder next to
// the program. With the setting APP42_DATA=<folder> (an environment variable) what the server
// stores is kept in the file app42.json there: read before each request and written after it,
// opened exclusively meanwhile, so hosts given one folder share one backend.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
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

	/// <summary>What the server stores (the configuration aside).</summary>
	internal class StoredState
	{
		public Dictionary<string, Dictionary<string, List<StoredDocument>>> Databases =   // db -> collection -> documents in insertion order
			new Dictionary<string, Dictionary<string, List<StoredDocument>>>();
		public List<StoredScore> Scores = new List<StoredScore>();
		public Dictionary<string, string> Games = new Dictionary<string, string>();   // name -> description
		public long Counter;        // ids and save order
	}

	internal static class App42Server
	{
		public const string ConfigDatabase = "LudoDB";

		/// <summary>How the answers' JSON text is written (quotes and non-ASCII kept readable).</summary>
		public static readonly JsonSerializerOptions JsonText =
			new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static readonly JsonSerializerOptions Kept = new JsonSerializerOptions { IncludeFields = true, Encoder = JsonText.Encoder };

		static bool hooked;
		static bool loaded;
		static StoredState state = new StoredState();
		static FileStream held;     // the APP42_DATA file, open from a request's start to its answer

		// collection -> documents of the configuration (database LudoDB)
		static readonly Dictionary<string, List<StoredDocument>> Configuration = new Dictionary<string, List<StoredDocument>>();

		public static List<StoredScore> Scores { get { return state.Scores; } }
		public static Dictionary<string, string> Games { get { return state.Games; } }

		/// <summary>Called at the start of every request: hooks the engine once, loads the remote
		/// configuration at first use after start or reset and, with APP42_DATA, reads what is stored.</summary>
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
			string folder = Environment.GetEnvironmentVariable("APP42_DATA");
			if (string.IsNullOrEmpty(folder))
				return;
			Release();
			Directory.CreateDirectory(folder);
			while (held == null) {
				try {
					held = new FileStream(Path.Combine(folder, "app42.json"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				} catch (IOException) {
					Thread.Sleep(5);   // another host's request
				}
			}
			if (held.Length > 0)
				state = JsonSerializer.Deserialize<StoredState>(held, Kept);
		}

		public static string NewId()
		{
			state.Counter++;
			return state.Counter.ToString("x24");
		}

		public static long NextOrder()
		{
			state.Counter++;
			return state.Counter;
		}

		/// <summary>The answer reaches the callback on a later frame (Engine.Later).</summary>
		public static void Succeed(App42CallBack callback, object response)
		{
			Release();
			if (callback != null)
				Engine.Later(() => callback.OnSuccess(response));
		}

		public static void Fail(App42CallBack callback, App42Exception error)
		{
			Release();
			if (callback != null)
				Engine.Later(() => callback.OnException(error));
		}

		// The request is done: with APP42_DATA, what is stored is written back and the file let go.
		static void Release()
		{
			if (held == null)
				return;
			held.SetLength(0);
			JsonSerializer.Serialize(held, state, Kept);
			held.Dispose();
			held = null;
		}

		static void OnResetting()
		{
			Release();
			state = new StoredState();
			Configuration.Clear();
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
				Configuration[collection] = new List<StoredDocument> { new StoredDocument { Id = NewId(), Json = json } };
			}
		}

		public static List<StoredDocument> Collection(string db, string collection, bool create)
		{
			List<StoredDocument> docs;
			if (db == ConfigDatabase && Configuration.TryGetValue(collection ?? "", out docs))
				return docs;
			Dictionary<string, List<StoredDocument>> collections;
			if (!state.Databases.TryGetValue(db ?? "", out collections)) {
				if (!create)
					return null;
				collections = new Dictionary<string, List<StoredDocument>>();
				state.Databases[db ?? ""] = collections;
			}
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
