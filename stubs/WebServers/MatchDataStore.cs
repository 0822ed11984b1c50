// Stand-in for the game's match-data server (the "storeMatchData" service; every host name the game
// gives it is this one store). A POST with the form fields uid (user), umi (match id) and uso (the
// match record, MatchData as JSON) stores the record; a GET storeMatchData?uid=..&umi=.. answers
// with the record stored under that pair, or 404. Records are kept in a JSON-lines file under
// Application.persistentDataPath, so a match posted in one run can be replayed in a later one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace WebServers
{
    public static class MatchDataStore
    {
        public const string Path = "/storeMatchData";
        public const string FileName = "matchdata-store.jsonl";

        private class Record
        {
            public string uid { get; set; }
            public string umi { get; set; }
            public string uso { get; set; }
        }

        private static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions
        {
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private static Dictionary<string, string> s_Records;
        private static string s_LoadedFrom;
        private static bool s_Hooked;

        /// <summary>The file the store keeps its records in.</summary>
        public static string FilePath
        {
            get { return System.IO.Path.Combine(Application.persistentDataPath, FileName); }
        }

        /// <summary>The record stored for that user and match id, or null.</summary>
        public static string Find(string uid, string umi)
        {
            string record;
            return Records().TryGetValue(Key(uid, umi), out record) ? record : null;
        }

        /// <summary>Stores a record as a POST would (a later record for the same pair replaces it).</summary>
        public static void Store(string uid, string umi, string uso)
        {
            Records()[Key(uid, umi)] = uso;
            string line = JsonSerializer.Serialize(new Record { uid = uid.Trim(), umi = NormalizeId(umi), uso = uso }, s_Json);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
            File.AppendAllText(FilePath, line + "\n");
        }

        internal static WebResponse Handle(WebRequest request)
        {
            if (request.Method == "POST")
            {
                Dictionary<string, string> form = request.Form;
                string uid, umi, uso;
                if (!form.TryGetValue("uid", out uid) || !form.TryGetValue("umi", out umi) || !form.TryGetValue("uso", out uso)
                    || uid.Trim().Length == 0 || umi.Trim().Length == 0)
                    return WebResponse.Http(400, "uid, umi and uso are required");
                Store(uid, umi, uso);
                return WebResponse.Http(200, "stored");
            }
            if (request.Method == "GET")
            {
                Dictionary<string, string> query = request.Query;
                string uid, umi;
                if (!query.TryGetValue("uid", out uid) || !query.TryGetValue("umi", out umi))
                    return WebResponse.Http(400, "uid and umi are required");
                string record = Find(uid, umi);
                return record == null ? WebResponse.Http(404, "no match " + umi + " for user " + uid) : WebResponse.Http(200, record);
            }
            return WebResponse.Http(405, string.Empty);
        }

        private static Dictionary<string, string> Records()
        {
            // Read again after Engine.Reset and when the data folder changes (another GAME_DATA_PATH).
            if (!s_Hooked)
            {
                s_Hooked = true;
                Engine.Resetting += () => s_Records = null;
            }
            string file = FilePath;
            if (s_Records != null && s_LoadedFrom == file)
                return s_Records;
            s_Records = new Dictionary<string, string>();
            s_LoadedFrom = file;
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0)
                        continue;
                    try
                    {
                        Record r = JsonSerializer.Deserialize<Record>(line);
                        if (r != null && r.uid != null && r.umi != null)
                            s_Records[Key(r.uid, r.umi)] = r.uso;
                    }
                    catch (JsonException)
                    {
                        // a torn line is skipped
                    }
                }
            }
            return s_Records;
        }

        private static string Key(string uid, string umi)
        {
            return (uid ?? string.Empty).Trim() + "\n" + NormalizeId(umi);
        }

        private static string NormalizeId(string umi)
        {
            // The match id is posted as a number; "7" and "07" typed back name the same match.
            string s = (umi ?? string.Empty).Trim();
            long n;
            return long.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out n) ? n.ToString(System.Globalization.CultureInfo.InvariantCulture) : s;
        }
    }
}
