// Stand-in for UnityEngine.Input and KeyCode, fed by the host's input lines (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
		Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
	}

	/// <summary>The host feeds it: Press(name) makes a key / mouse button / button name down for the next frame (up the frame after);
	/// Hold/Release keep one held; SetAxis and mousePosition set values.</summary>
	public static class Input
	{
		static readonly HashSet<string> queued = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), held = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
		{
			["enter"] = "keypadenter", ["up"] = "uparrow", ["down"] = "downarrow", ["left"] = "leftarrow", ["right"] = "rightarrow",
			["ctrl"] = "leftcontrol", ["shift"] = "leftshift", ["alt"] = "leftalt", ["esc"] = "escape", ["leftctrl"] = "leftcontrol", ["rightctrl"] = "rightcontrol",
			["mouse 0"] = "mouse0", ["mouse 1"] = "mouse1", ["mouse 2"] = "mouse2",
		};

		static string Norm(string name)
		{
			string n = name.Trim().ToLowerInvariant();
			if (n.Length == 1 && char.IsDigit(n[0])) return "alpha" + n;
			if (n.Length == 3 && n[0] == '[' && n[2] == ']' && char.IsDigit(n[1])) return "keypad" + n[1];
			if (aliases.TryGetValue(n, out string a)) return a;
			return n.Replace(" ", "");
		}
		static string Norm(KeyCode k) => k.ToString().ToLowerInvariant();

		public static void Press(string keyOrButton) => queued.Add(Norm(keyOrButton));
		public static void Press(KeyCode key) => queued.Add(Norm(key));
		public static void Hold(string keyOrButton) { string n = Norm(keyOrButton); if (held.Add(n)) queued.Add(n); }
		public static void Release(string keyOrButton) => held.Remove(Norm(keyOrButton));
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static bool Pressed(string name) { string n = Norm(name); return down.Contains(n) || held.Contains(n); }

		internal static void BeginFrame()
		{
			up.Clear();
			foreach (string k in down) if (!held.Contains(k)) up.Add(k);
			down.Clear();
			down.UnionWith(queued);
			queued.Clear();
		}
		internal static void EndFrame() { mouseScrollDelta = Vector2.zero; }
		internal static void ResetState()
		{
			queued.Clear(); down.Clear(); up.Clear(); held.Clear(); axes.Clear();
			mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero;
		}

		public static bool GetKey(string name) => Pressed(name);
		public static bool GetKey(KeyCode key) => down.Contains(Norm(key)) || held.Contains(Norm(key));
		public static bool GetKeyDown(string name) => down.Contains(Norm(name));
		public static bool GetKeyDown(KeyCode key) => down.Contains(Norm(key));
		public static bool GetKeyUp(string name) => up.Contains(Norm(name));
		public static bool GetKeyUp(KeyCode key) => up.Contains(Norm(key));
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
		public static bool GetButton(string buttonName) => Pressed(buttonName);
		public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName);
		public static bool GetButtonUp(string buttonName) => GetKeyUp(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
		public static float GetAxisRaw(string axisName) => Math.Sign(GetAxis(axisName));
		public static bool anyKey => down.Count > 0 || held.Count > 0;
		public static bool anyKeyDown => down.Count > 0;
		public static string inputString => "";
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get; set; }
		public static bool mousePresent => true;
		public static int touchCount => 0;
		public static bool touchSupported => false;
		public static bool multiTouchEnabled { get; set; }
		public static bool simulateMouseWithTouches { get; set; }
		public static Vector3 acceleration => Vector3.zero;
		public static string[] GetJoystickNames() => new string[0];
		public static void ResetInputAxes() { down.Clear(); held.Clear(); axes.Clear(); }
	}
}
