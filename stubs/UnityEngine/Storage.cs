// Stand-in for the Unity engine: PlayerPrefs kept in a file, and Resources read from the
// Resources folder copied beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _values;

		/// <summary>PLAYERPREFS_FILE moves it; by default ~/.config/unity3d/game/prefs.json.</summary>
		public static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "game", "prefs.json");
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null)
					_values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return _values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Every change is written to the file at once, whereas Unity keeps changes in memory
			// until Save or quit.
			Save();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		/// <summary>Forgets what was read, so the next call reads the file again (a restart).</summary>
		public static void Reload() { _values = null; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }

	public static class Resources
	{
		static readonly string[] _imageExtensions = { ".png", ".jpg" };

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		static Object FromFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (_imageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant())) return new Sprite { name = name };
			return new TextAsset { name = name, text = File.ReadAllText(file) };
		}

		public static Object Load(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			return file == null ? null : FromFile(file);
		}

		public static T Load<T>(string path) where T : Object
		{
			// This takes the first file with the name and casts it, so a same-named asset of
			// another type gives null here, while Unity looks for one of type T.
			return Load(path) as T;
		}

		/// <summary>Every asset of the folder, in name order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).Select(FromFile).OfType<T>().ToArray();
		}

		/// <summary>
		/// Does nothing and returns no AsyncOperation, unlike Unity's.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
