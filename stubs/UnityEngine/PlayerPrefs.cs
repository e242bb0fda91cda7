// Stand-in for the Unity engine: PlayerPrefs, kept in memory and in the host's JSON file (Host.PrefsFile).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	// The file is one flat JSON object: whole numbers are ints, numbers with a point are floats.
	public static class PlayerPrefs
	{
		static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		internal static void Clear() { values.Clear(); file = null; }

		internal static void Load()
		{
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
					else if (p.Value.ValueKind != JsonValueKind.Number) continue;
					else if (p.Value.TryGetInt32(out int i) && p.Value.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0) values[p.Name] = i;
					else values[p.Name] = p.Value.GetSingle();
				}
		}

		/// <summary>
		/// Save writes only to the host's JSON file and does nothing while no file is set, unlike
		/// Unity, which writes to the platform's own preference storage.
		/// </summary>
		public static void Save()
		{
			if (file == null) return;
			var json = new StringBuilder("{\n");
			int n = 0;
			foreach (var kv in values)
			{
				string value = kv.Value is string s ? JsonSerializer.Serialize(s, plain)
					: kv.Value is float f ? FloatText(f)
					: ((int)kv.Value).ToString(CultureInfo.InvariantCulture);
				json.Append("  ").Append(JsonSerializer.Serialize(kv.Key, plain)).Append(": ").Append(value).Append(++n < values.Count ? ",\n" : "\n");
			}
			File.WriteAllText(file, json.Append("}\n").ToString());
		}

		static string FloatText(float f)
		{
			string s = f.ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOfAny(new[] { '.', 'E' }) < 0 ? s + ".0" : s;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}
}
