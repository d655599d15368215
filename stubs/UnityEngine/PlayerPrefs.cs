// Stand-in for the Unity engine's PlayerPrefs: typed values in persistentDataPath/PlayerPrefs.json, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		// Each key maps to {"int": n}, {"float": x} or {"string": s}.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
						{
							JsonProperty v = p.Value.EnumerateObject().First();
							values[p.Name] = v.Name == "int" ? v.Value.GetInt32() : v.Name == "float" ? v.Value.GetSingle() : (object)v.Value.GetString();
						}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Every change is written to disk at once; Unity keeps changes in memory until Save or
			// a normal quit.
			Save();
		}

		public static void Save()
		{
			var data = Values.ToDictionary(p => p.Key, p => new Dictionary<string, object> { { p.Value is int ? "int" : p.Value is float ? "float" : "string", p.Value } });
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}
}
