// Stand-in for UnityEngine's player services: Application, Debug, Screen, Cursor (Unity engine is not available here).
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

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
					// Unlike Unity, which uses a per-platform user data folder, this stub falls
					// back to the system temp folder under companyName and productName, and it
					// creates that folder on every read.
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
		public static string productName { get; set; } = "Ignited Steel";
		public static string companyName { get; set; } = "BraraVio";
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Set by Quit(); the host's loop ends when it is set. Quit runs OnApplicationQuit and `quitting` at the end of the frame.</summary>
		public static bool quitRequested { get; private set; }
		public static bool isQuitting { get; private set; }
		public static void Quit() { quitRequested = true; if (!EngineLoop.InFrame) HandleQuit(); }

		internal static void HandleQuit()
		{
			if (!quitRequested || isQuitting) return;
			isQuitting = true;
			foreach (Component c in EngineLoop.live.ToArray())
				if (!c.m_destroyed && c.m_enabledCalled) UnityMessages.Call(c, UnityMessages.Of(c.GetType()).OnApplicationQuit);
		}

		internal static void ResetState()
		{
			quitRequested = isQuitting = false;
			targetFrameRate = -1;
		}
	}

	public static class Debug
	{
		/// <summary>Where Debug.Log* write, one line each (the console unless the host redirects it).</summary>
		public static TextWriter Out { get => @out ?? Console.Out; set => @out = value; }
		static TextWriter @out;

		static string Text(object message) => message == null ? "Null" : message is Object o && o == null ? "null" : message.ToString();
		static void Write(LogType type, string text, string stack = "")
		{
			string line = (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
			string prefix = type switch { LogType.Warning => "Warning: ", LogType.Error => "Error: ", LogType.Assert => "Assert: ", LogType.Exception => "Exception: ", _ => "" };
			Out.WriteLine(prefix + line);
			Application.RaiseLog(text, stack, type);
		}

		public static void Log(object message) => Write(LogType.Log, Text(message));
		public static void LogWarning(object message) => Write(LogType.Warning, Text(message));
		public static void LogError(object message) => Write(LogType.Error, Text(message));
		public static void LogException(Exception exception) => LogException(exception, null);
		// As Unity's console: the exception, then where it was thrown (here the first frames, on the same line).
		public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message
			+ string.Concat(System.Linq.Enumerable.Take((exception.StackTrace ?? "").Split('\n'), 3)).Replace("   at ", " | at "), exception.StackTrace ?? "");
	}

	public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
		/// <summary>
		/// Unlike Unity, which lists the modes the display supports, this stub always gives the
		/// same three 60 Hz sizes, as a new array on each read.
		/// </summary>
		public static Resolution[] resolutions => new[]
		{
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1600, height = 900, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 },
		};
		/// <summary>
		/// Unlike Unity, which applies the switch once the frame ends, this stub changes width,
		/// height and mode at once, and no window is resized.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width; Screen.height = height; fullScreenMode = fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
		}
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static Texture2D texture { get; private set; }
		public static Vector2 hotspot { get; private set; }
		/// <summary>
		/// Only stores the texture and hotspot; cursorMode is ignored and the pointer on screen
		/// does not change, unlike Unity.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; Cursor.hotspot = hotspot; }
	}
}
