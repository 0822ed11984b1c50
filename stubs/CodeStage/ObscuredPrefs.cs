// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: a persistent key/value store with
// defaults, kept in UnityEngine.PlayerPrefs without encryption. Keys get a prefix, so this store
// stays apart from the game's plain PlayerPrefs (the real one stores its keys encrypted).
// Only the calls the game makes.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		const string Prefix = "ObscuredPrefs.";

		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(Prefix + key);
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(Prefix + key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(Prefix + key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(Prefix + key, value);
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(Prefix + key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(Prefix + key, value);
		}

		/// <summary>Kept as the int 1 or 0.</summary>
		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(Prefix + key, value ? 1 : 0);
		}
	}
}
