// Stand-in for Unity's engine: time, input, the console, the application, saved preferences and leaderboards.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Game time: a fixed 1/60 s a frame.
	public static class Time
	{
		public static float time { get { return Player.frame / 60f; } }
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class Input
	{
		/// <summary>
		/// The button number is ignored and every button reads the one held state, whereas Unity
		/// tells the left, right and middle buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return Player.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return Player.mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }

		internal static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.Received(text, type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static string persistentDataPath { get; set; } = "save";
		public static string streamingAssetsPath { get { return Path.GetFullPath("StreamingAssets"); } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// Only Russian and Chinese are told apart; every other UI language reads as
				// English, unlike Unity, which reports the device's own language.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ru": return SystemLanguage.Russian;
					case "zh": return SystemLanguage.Chinese;
					default: return SystemLanguage.English;
				}
			}
		}

		internal static void Received(string text, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(text, "", type);
		}

		public static void LoadLevelAdditive(string name)
		{
			if (Player.sceneLoader == null || !Player.sceneLoader(name)) Debug.LogError("Scene '" + name + "' couldn't be loaded");
		}

		public static void Quit() { Player.quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
	}

	// Kept in one file in persistentDataPath, read at first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;

		static string File { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, int> Ints
		{
			get
			{
				if (ints == null)
				{
					ints = new Dictionary<string, int>();
					if (System.IO.File.Exists(File))
					{
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							string[] pair = line.Split('=');
							ints[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return ints;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Ints[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, Ints.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Forget() { ints = null; }
	}

	// Leaderboards are a sign-in service; nobody is signed in here.
	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("report score " + score + " to leaderboard " + board);
			callback(false);
		}

		public static void ShowLeaderboardUI() { Debug.Log("show leaderboards"); }
	}
}
