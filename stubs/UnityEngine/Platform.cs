// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Application, Screen, Debug, Social and their enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// This is a fixed step of one sixtieth of a second, scaled by timeScale, while Unity
		/// measures the time the last frame really took.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	/// The keys the game reads, and Space, the Jump button.
	public enum KeyCode { Escape = 27, Space = 32, E = 101, Q = 113, DownArrow = 274 }

	/// Input state as the start sets it: axes stay until changed; key and mouse presses last one frame.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();
		static readonly Dictionary<int, int> buttons = new Dictionary<int, int>();
		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressKey(KeyCode key) { keys[key] = Engine.InputFrame; }
		public static void PressMouseButton(int button) { buttons[button] = Engine.InputFrame; }

		/// <summary>
		/// An axis that was never set gives 0 here, while Unity throws ArgumentException for an
		/// axis name not set up in its Input Manager.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool GetKeyDown(KeyCode key) { return keys.ContainsKey(key); }
		/// <summary>
		/// Only the name Jump is known here, and it is true only for the frame a Space press lasts,
		/// while Unity's GetButton stays true as long as the button is held and throws for a name
		/// not set up in its Input Manager.
		/// </summary>
		public static bool GetButton(string name) { return name == "Jump" && keys.ContainsKey(KeyCode.Space); }
		public static bool GetMouseButtonDown(int button) { return buttons.ContainsKey(button); }

		internal static void EndFrame(int frame)
		{
			foreach (KeyCode k in new List<KeyCode>(keys.Keys)) if (keys[k] <= frame) keys.Remove(k);
			foreach (int b in new List<int>(buttons.Keys)) if (buttons[b] <= frame) buttons.Remove(b);
		}
		internal static void Reset()
		{
			axes.Clear(); keys.Clear(); buttons.Clear();
			acceleration = Vector3.zero; mousePosition = Vector3.zero;
		}
	}

	/// Kept in memory and, once Load has named a file, written there by Save (one "key<TAB>type<TAB>value" line each).
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = Unescape(p[2]);
				values[Unescape(p[0])] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
					: p[1] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
			}
		}
		public static void Save()
		{
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
		internal static void Reset() { values.Clear(); path = null; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		internal static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
	}

	/// The platforms the game tells apart, and LinuxEditor, where the start runs by default.
	public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxEditor = 16 }

	/// English, the default, and Korean, the one language the game keeps (it compares the name).
	public enum SystemLanguage { English = 10, Korean = 23 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		/// Loads the scene at the end of the current frame.
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		internal static void Reset()
		{
			platform = RuntimePlatform.LinuxEditor; systemLanguage = SystemLanguage.English;
			targetFrameRate = -1;
		}
	}

	public enum ScreenOrientation { Portrait = 1 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 720 by 1280 until changed, while Unity reports the size of the real
		/// display or window through read-only properties.
		/// </summary>
		public static int width = 720, height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		internal static void Reset()
		{
			width = 720; height = 1280; orientation = ScreenOrientation.Portrait; sleepTimeout = SleepTimeout.SystemSetting;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		static void Write(string line) { if (Engine.Log != null) Engine.Log(line); }
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		internal static void LogException(Exception e) { Write("Exception: " + e); }
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
	}

	/// No social platform is signed in.
	public static class Social
	{
		sealed class NoUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
		}
		public static ILocalUser localUser { get; } = new NoUser();
		public static void ShowLeaderboardUI() { Debug.Log("Social: no signed-in user, no leaderboard shown"); }
	}

}
