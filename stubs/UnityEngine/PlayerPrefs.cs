// Part of the stand-in for the Unity engine: the player's preferences, strings by key, kept in one
// file (PlayerPrefs.json) under Application.persistentDataPath; Save writes them there.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> sValues;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		// Read from the file at the first use after a start (EngineHost.Reset) or a new path.
		private static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return sValues;
			}
		}

		// string.Empty for a key never set.
		public static string GetString(string aKey)
		{
			string lValue;
			return Values.TryGetValue(aKey, out lValue) ? lValue : string.Empty;
		}

		public static void SetString(string aKey, string aValue)
		{
			Values[aKey] = aValue;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		internal static void Reset()
		{
			sValues = null;
		}
	}
}
