// Stand-in for UnityEngine.Input, fed by the host's input lines (Unity engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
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

		public static void Press(string keyOrButton) => queued.Add(Norm(keyOrButton));

		internal static void BeginFrame()
		{
			up.Clear();
			foreach (string k in down) if (!held.Contains(k)) up.Add(k);
			down.Clear();
			down.UnionWith(queued);
			queued.Clear();
		}
		internal static void ResetState()
		{
			queued.Clear(); down.Clear(); up.Clear(); held.Clear(); axes.Clear();
			mousePosition = Vector3.zero;
		}

		public static bool anyKey => down.Count > 0 || held.Count > 0;
		public static Vector3 mousePosition { get; set; }
	}
}
