// Stand-in for the Unity engine: time, screen, input, application, log, PlayerPrefs, resources and audio.
// No rendering and no sound: these keep state only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>A device with no touches; the pointer rests at the screen's centre.</summary>
	public static class Input
	{
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2, Screen.height / 2, 0); } }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception e) { Console.Error.WriteLine(e); }
	}

	/// <summary>Key/value store persisted as JSON to the file named by UNITY_PLAYERPREFS (default PlayerPrefs.json in the working directory).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"); return string.IsNullOrEmpty(p) ? "PlayerPrefs.json" : p; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return values;
			}
		}

		/// <summary>Drops what is held in memory, so the next read loads the file again (a new launch).</summary>
		public static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { float f; return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	/// <summary>A blank placeholder: the game's art is not here.</summary>
	public class Sprite : Object
	{
		public Rect rect = new Rect(0, 0, 100, 100);
	}

	public class AudioClip : Object
	{
		public float length = 60f;
	}

	public static class Resources
	{
		/// <summary>Returns a blank placeholder of the asked type, named after the path.</summary>
		public static Object Load(string path, Type type)
		{
			Object o = (Object)Activator.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Sprite));
			o.name = path;
			return o;
		}
		public static Object Load(string path) { return Load(path, typeof(Sprite)); }
	}

	/// <summary>Plays nothing; keeps its state.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
