// Stand-in for the Unity engine, not Unity itself: the application, its saved preferences and the
// device's movie player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Chinese,
		Japanese,
		Unknown,
	}

	public enum DeviceOrientation
	{
		Portrait,
		LandscapeLeft,
		LandscapeRight,
	}

	public enum iPhoneMovieControlMode
	{
		Hidden,
	}

	/// <summary>Declared only: nothing calls into Java here.</summary>
	public class AndroidJavaClass
	{
	}

	/// <summary>What the game asks of the application goes into Host.events.</summary>
	public class Application
	{
		/// <summary>
		/// Fixed at English in this stub; Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void Quit()
		{
			// Only recorded here; Unity ends the application.
			Host.events.Add("quit");
		}

		public static void LoadLevel(string name)
		{
			// Only recorded here; Unity loads the named scene.
			Host.events.Add("scene " + name);
		}

		public static void LoadLevelAsync(string levelName)
		{
			// Loads nothing and returns nothing in this stub; Unity returns an AsyncOperation.
			LoadLevel(levelName);
		}
	}

	public class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode)
		{
			// Only recorded; Unity plays the movie on the device.
			Host.events.Add("movie " + path);
		}
	}

	/// <summary>Kept in PlayerPrefs.txt beside the program, so that a later run reads what an earlier one saved.</summary>
	public class PlayerPrefs
	{
		private static Dictionary<string, object> prefs;

		private static string file
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, object> all()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] part = line.Split('\t');
						string value = Uri.UnescapeDataString(part[2]);
						prefs[Uri.UnescapeDataString(part[1])] = part[0] == "int" ? int.Parse(value) : (object)value;
					}
				}
			}
			return prefs;
		}

		private static T get<T>(string key, T defaultValue)
		{
			object value;
			return all().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		private static void set(string key, object value)
		{
			all()[key] = value;
			save();
		}

		private static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in all())
			{
				string kind = pair.Value is int ? "int" : "string";
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(kind + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
			}
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			set(key, value);
		}

		public static string GetString(string key)
		{
			return get(key, "");
		}

		public static void SetString(string key, string value)
		{
			set(key, value);
		}

		public static bool HasKey(string key)
		{
			return all().ContainsKey(key);
		}

		public static void DeleteAll()
		{
			all().Clear();
			save();
		}
	}
}
