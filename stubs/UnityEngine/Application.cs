// Part of the stand-in for the Unity engine: Application, Time, Debug (one line each to Engine.LogWriter) and PlayerPrefs (a file under Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		/// <summary>Raised for every Debug.Log* line (after it is written).</summary>
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback h = logMessageReceived;
			if (h != null) h(condition, stackTrace, type);
		}

		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Always false here, whereas Unity returns true when running inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isConsolePlatform { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		/// <summary>
		/// Always reports LinuxPlayer whatever the host system is, unlike Unity, which returns the
		/// platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath
		{
			get { string p = Engine.PersistentDataPath; Directory.CreateDirectory(p); return p; }
		}
		public static string dataPath { get { return Engine.DataPath; } }
		public static string streamingAssetsPath { get { return Engine.DataPath + "/StreamingAssets"; } }
		/// <summary>
		/// Gives the system's shared temporary folder with its trailing separators trimmed, whereas
		/// Unity gives a cache folder of the application's own.
		/// </summary>
		public static string temporaryCachePath { get { return Path.GetTempPath().TrimEnd('/', '\\'); } }
		public static string absoluteURL { get { return ""; } }
		/// <summary>
		/// Always reports a local-network connection, unlike Unity, which reports the device's
		/// actual reachability, including NotReachable when offline.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>Only records the request (Engine.QuitRequested); the host decides.</summary>
		public static void Quit() { Engine.QuitRequested = true; }
		/// <summary>Opens nothing.</summary>
		public static void OpenURL(string url) { }

		public static bool CanStreamedLevelBeLoaded(string levelName) { return Engine.IsSceneRegistered(levelName); }
		[Obsolete("Use SceneManager.GetActiveScene")]
		public static string loadedLevelName { get { return Engine.ActiveScene; } }
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name) { Engine.QueueSceneLoad(name, false, false); }
		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.QueueSceneLoad(levelName, false, true); }
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevelAdditive(string name) { Engine.QueueSceneLoad(name, true, false); }
		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Engine.QueueSceneLoad(levelName, true, true); }
	}

	/// <summary>The virtual clock that Engine.Tick advances.</summary>
	public static class Time
	{
		public static float time { get { return (float)Engine.s_Time; } }
		public static float deltaTime { get { return Engine.s_InFixedUpdate ? Engine.s_FixedDeltaTime : Engine.s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return Engine.s_UnscaledDeltaTime; } }
		public static float fixedTime { get { return (float)Engine.s_FixedTime; } }
		public static float fixedDeltaTime { get { return Engine.s_FixedDeltaTime; } set { Engine.s_FixedDeltaTime = value; } }
		public static float timeScale { get { return Engine.s_TimeScale; } set { Engine.s_TimeScale = value; } }
		public static float realtimeSinceStartup { get { return (float)Engine.s_RealTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.s_Time - Engine.s_LevelLoadTime); } }
		public static int frameCount { get { return Engine.s_Frame; } }
	}

	public static class Debug
	{
		static readonly object s_Lock = new object();

		static void Write(LogType type, string text, string stack)
		{
			string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type == LogType.Exception ? "Exception: " : type == LogType.Assert ? "Assert: " : "Error: ";
			// Line breaks become bars so each message is exactly one line of the log writer, for
			// example "a\nb" is written as "a|b"; Unity keeps multi-line messages as they are, and
			// the logMessageReceived handlers here still get the text unchanged.
			string line = (prefix + text).Replace("\r\n", " | ").Replace('\n', '|').Replace('\r', '|');
			lock (s_Lock)
			{
				TextWriter w = Engine.LogWriter;
				if (w != null) { w.WriteLine(line); w.Flush(); }
			}
			try { Application.RaiseLog(text, stack ?? "", type); }
			catch (Exception) { }
		}
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		/// <summary>
		/// Log, warning and error messages reach logMessageReceived with an empty stack trace,
		/// whereas Unity by default passes the calling script's stack.
		/// </summary>
		public static void Log(object message) { Write(LogType.Log, Text(message), null); }
		/// <summary>
		/// The context object is ignored, as in each overload taking one; Unity uses it to point at
		/// that object in the editor console.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, Text(message), null); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception == null ? "Null" : exception.ToString(), exception?.StackTrace); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Text(message), null); }
		/// <summary>
		/// Draws nothing; Unity draws these lines only in the editor's Scene view, so a player
		/// shows none either.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
	}

	/// <summary>Int, float and string values by key, kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		sealed class Entry { public string t { get; set; } public string v { get; set; } }
		static Dictionary<string, Entry> s_Values;
		static string s_LoadedFrom;
		static readonly object s_Lock = new object();

		static string FilePath { get { return Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, Entry> Values
		{
			get
			{
				string path = FilePath;
				if (s_Values == null || s_LoadedFrom != path)
				{
					s_LoadedFrom = path;
					s_Values = new Dictionary<string, Entry>();
					if (File.Exists(path))
					{
						try { s_Values = JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(path)) ?? new Dictionary<string, Entry>(); }
						catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message); }
					}
				}
				return s_Values;
			}
		}

		static Entry Get(string key, string type)
		{
			lock (s_Lock)
			{
				Entry e;
				return key != null && Values.TryGetValue(key, out e) && e.t == type ? e : null;
			}
		}
		static void Set(string key, string type, string value) { lock (s_Lock) { Values[key] = new Entry { t = type, v = value }; } }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			Entry e = Get(key, "int");
			int r;
			return e != null && int.TryParse(e.v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			Entry e = Get(key, "float");
			float r;
			return e != null && float.TryParse(e.v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { Entry e = Get(key, "string"); return e != null ? e.v : defaultValue; }
		public static bool HasKey(string key) { lock (s_Lock) { return key != null && Values.ContainsKey(key); } }
		public static void DeleteKey(string key) { lock (s_Lock) { if (key != null) Values.Remove(key); } }
		public static void DeleteAll() { lock (s_Lock) { Values.Clear(); } }

		/// <summary>Writes the values to disk (also done by Engine.RaiseApplicationQuit and Engine.Reset).</summary>
		public static void Save()
		{
			lock (s_Lock)
			{
				if (s_Values == null) return;
				Directory.CreateDirectory(Path.GetDirectoryName(s_LoadedFrom));
				File.WriteAllText(s_LoadedFrom, JsonSerializer.Serialize(s_Values));
			}
		}

		/// <summary>Drops the values in memory; the next read loads the file again.</summary>
		internal static void Forget() { lock (s_Lock) { s_Values = null; s_LoadedFrom = null; } }
	}
}
