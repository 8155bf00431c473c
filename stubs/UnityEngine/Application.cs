// Stand-in for UnityEngine's player services: Application, Debug, Screen, QualitySettings, Cursor, PlayerPrefs, SystemInfo (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, PS4 = 25, XboxOne = 27, Switch = 32, GameCoreXboxSeries = 36, GameCoreXboxOne = 37, PS5 = 38 }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

		static string persistent;
		/// <summary>From PERSISTENT_DATA_PATH, else a folder under the temp dir; the host or a test may set it.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (persistent == null)
				{
					string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
					persistent = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), companyName, productName) : env;
				}
				Directory.CreateDirectory(persistent);
				return persistent;
			}
			set => persistent = value;
		}
		public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
		public static string temporaryCachePath { get { string p = Path.Combine(Path.GetTempPath(), companyName, productName, "Cache"); Directory.CreateDirectory(p); return p; } }
		public static string consoleLogPath => "";
		public static string version { get; set; } = "1.0";
		public static string unityVersion => "2021.3.0f1";
		public static string productName { get; set; } = "Ignited Steel";
		public static string companyName { get; set; } = "BraraVio";
		public static string identifier { get; set; } = "com.BraraVio.IgnitedSteel";
		public static string buildGUID => "";
		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static bool isMobilePlatform => false;
		public static bool isConsolePlatform => false;
		public static bool isBatchMode => true;
		public static bool isFocused { get; set; } = true;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
		public static bool genuine => true;

		/// <summary>Every URL the game asked to open, in order (nothing is opened).</summary>
		public static readonly List<string> openedUrls = new List<string>();
		public static void OpenURL(string url) => openedUrls.Add(url);

		/// <summary>Set by Quit(); the host's loop ends when it is set. Quit runs OnApplicationQuit and `quitting` at the end of the frame.</summary>
		public static bool quitRequested { get; private set; }
		public static bool isQuitting { get; private set; }
		public static int exitCode { get; private set; }
		public static event Func<bool> wantsToQuit;
		public static event Action quitting;
		public static event Action<bool> focusChanged;
		public static void Quit() => Quit(0);
		public static void Quit(int exitCode) { quitRequested = true; Application.exitCode = exitCode; if (!EngineLoop.InFrame) HandleQuit(); }

		internal static void HandleQuit()
		{
			if (!quitRequested || isQuitting) return;
			if (wantsToQuit != null) foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) { quitRequested = false; return; }
			isQuitting = true;
			quitting?.Invoke();
			foreach (Component c in EngineLoop.live.ToArray())
				if (!c.m_destroyed && c.m_enabledCalled) Magic.Call(c, Magic.Of(c.GetType()).OnApplicationQuit);
		}

		internal static void ResetState()
		{
			quitRequested = isQuitting = false; exitCode = 0; openedUrls.Clear();
			wantsToQuit = null; quitting = null; focusChanged = null;
			targetFrameRate = -1; isFocused = true;
		}
	}

	public static class Debug
	{
		/// <summary>Where Debug.Log* write, one line each (the console unless the host redirects it).</summary>
		public static TextWriter Out { get => @out ?? Console.Out; set => @out = value; }
		static TextWriter @out;
		public static bool isDebugBuild => false;
		public static bool developerConsoleVisible { get; set; }

		static string Text(object message) => message == null ? "Null" : message is Object o && o == null ? "null" : message.ToString();
		static void Write(LogType type, string text, string stack = "")
		{
			string line = (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
			string prefix = type switch { LogType.Warning => "Warning: ", LogType.Error => "Error: ", LogType.Assert => "Assert: ", LogType.Exception => "Exception: ", _ => "" };
			Out.WriteLine(prefix + line);
			Application.RaiseLog(text, stack, type);
		}

		public static void Log(object message) => Write(LogType.Log, Text(message));
		public static void Log(object message, Object context) => Write(LogType.Log, Text(message));
		public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
		public static void LogFormat(Object context, string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
		public static void LogWarning(object message) => Write(LogType.Warning, Text(message));
		public static void LogWarning(object message, Object context) => Write(LogType.Warning, Text(message));
		public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
		public static void LogWarningFormat(Object context, string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
		public static void LogError(object message) => Write(LogType.Error, Text(message));
		public static void LogError(object message, Object context) => Write(LogType.Error, Text(message));
		public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
		public static void LogErrorFormat(Object context, string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
		public static void LogException(Exception exception) => LogException(exception, null);
		// As Unity's console: the exception, then where it was thrown (here the first frames, on the same line).
		public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message
			+ string.Concat(System.Linq.Enumerable.Take((exception.StackTrace ?? "").Split('\n'), 3)).Replace("   at ", " | at "), exception.StackTrace ?? "");
		public static void LogAssertion(object message) => Write(LogType.Assert, Text(message));
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Text(message)); }
		public static void Assert(bool condition, object message, Object context) => Assert(condition, message);
		public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) Write(LogType.Assert, string.Format(format, args)); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
		public static void Break() { }
		public static void ClearDeveloperConsole() { }
	}

	public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

	public struct RefreshRate
	{
		public uint numerator, denominator;
		public double value => denominator == 0 ? 0 : (double)numerator / denominator;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public RefreshRate refreshRateRatio { get => new RefreshRate { numerator = (uint)refreshRate, denominator = 1 }; set => refreshRate = (int)Math.Round(value.value); }
		public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static float dpi { get; set; } = 96f;
		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
		public static bool fullScreen { get => fullScreenMode != FullScreenMode.Windowed; set => fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
		public static Rect safeArea => new Rect(0f, 0f, width, height);
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = refreshRate };
		static int refreshRate = 60;
		public static Resolution[] resolutions => new[]
		{
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1600, height = 900, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 },
		};
		public static void SetResolution(int width, int height, bool fullscreen) => SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, 0);
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) => SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, preferredRefreshRate);
		public static void SetResolution(int width, int height, FullScreenMode mode) => SetResolution(width, height, mode, 0);
		public static void SetResolution(int width, int height, FullScreenMode mode, int preferredRefreshRate)
		{
			Screen.width = width; Screen.height = height; fullScreenMode = mode;
			if (preferredRefreshRate > 0) refreshRate = preferredRefreshRate;
		}
		public static void SetResolution(int width, int height, FullScreenMode mode, RefreshRate rate) => SetResolution(width, height, mode, (int)Math.Round(rate.value));
	}

	public static class QualitySettings
	{
		public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level = 5;
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
		public static float lodBias { get; set; } = 1f;
		public static int pixelLightCount { get; set; } = 4;
		public static float shadowDistance { get; set; } = 150f;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
		public static void IncreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level + 1);
		public static void DecreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level - 1);
	}

	public enum CursorLockMode { None, Locked, Confined }
	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
		public static Texture2D texture { get; private set; }
		public static Vector2 hotspot { get; private set; }
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; Cursor.hotspot = hotspot; }
	}

	/// <summary>Kept in memory; Save() writes them to PlayerPrefs.txt under persistentDataPath, which is read back on first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs
		{
			get
			{
				string path = FilePath;
				if (prefs != null && loadedFrom == path) return prefs;
				prefs = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						var inv = System.Globalization.CultureInfo.InvariantCulture;
						prefs[key] = p[0] == "i" ? int.Parse(v, inv) : p[0] == "f" ? float.Parse(v, inv) : (object)v;
					}
				return prefs;
			}
		}
		internal static void ResetState() { prefs = null; loadedFrom = null; }

		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void DeleteAll() => Prefs.Clear();
		public static void Save()
		{
			var lines = new List<string>();
			var inv = System.Globalization.CultureInfo.InvariantCulture;
			foreach (var kv in Prefs)
				lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, inv)));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public const string unsupportedIdentifier = "n/a";
		public static string deviceUniqueIdentifier => "00000000000000000000000000000000";
		public static string deviceName => Environment.MachineName;
		public static string deviceModel => "PC";
		public static DeviceType deviceType => DeviceType.Desktop;
		public static string operatingSystem => Environment.OSVersion.ToString();
		public static int systemMemorySize => 16384;
		public static int processorCount => Environment.ProcessorCount;
		public static string processorType => "CPU";
		public static string graphicsDeviceName => "Null Device";
		public static string graphicsDeviceVendor => "";
		public static int graphicsMemorySize => 0;
		public static bool supportsGyroscope => false;
		public static bool supportsVibration => false;
	}
}
