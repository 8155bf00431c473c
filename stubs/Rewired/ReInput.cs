// Stand-in for Rewired input (Rewired.ReInput, Player, Controller): one player answered from the host's input feed (InputFeed).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Keyboard, Mouse, Joystick, Custom }

    public delegate void ActiveControllerChangedDelegate(Controller controller);

    public class Controller
    {
        public readonly int id;
        public readonly string name;
        public readonly ControllerType type;
        internal Controller(int id, string name, ControllerType type) { this.id = id; this.name = name; this.type = type; }
    }

    public class Joystick : Controller
    {
        internal Joystick(int id, string name) : base(id, name, ControllerType.Joystick) { }
    }

    public class ControllerStatusChangedEventArgs : EventArgs
    {
        internal ControllerStatusChangedEventArgs(Controller c) { name = c.name; controllerId = c.id; controllerType = c.type; }
        public string name { get; }
        public int controllerId { get; }
        public ControllerType controllerType { get; }
    }

    // The host's feed: it presses, holds and releases the player's actions by name and sets its axes. Between frames a
    // change takes effect in the next frame, within a frame in that frame. A hold makes the action "down" in that frame
    // and held from then on; a press is a tap: down, and released in the frame after. Every press comes from the keyboard.
    public static class InputFeed
    {
        class State { public int downFrame = -1, releaseFrame = int.MaxValue; public float since; }
        static readonly Dictionary<string, State> actions = new Dictionary<string, State>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static int Frame => EngineLoop.InFrame ? Time.frameCount : Time.frameCount + 1;

        public static void Press(string action) => Press(action, ReInput.controllers.Keyboard);
        static void Press(string action, Controller from) { Hold(action, from); actions[action].releaseFrame = Frame + 1; }

        // A press from a gamepad: the first press connects one (Rewired raises ControllerConnectedEvent), then it is the last active controller.
        public static void PadPress(string action)
        {
            Joystick pad = ReInput.controllers.Joysticks.Count > 0 ? ReInput.controllers.Joysticks[0] : ReInput.Connect(new Joystick(1, "Gamepad"));
            Press(action, pad);
        }

        static void Hold(string action, Controller from)
        {
            var s = Get(action);
            s.downFrame = Frame; s.since = Time.unscaledTime + (EngineLoop.InFrame ? 0f : EngineLoop.FrameTime); s.releaseFrame = int.MaxValue;
            ReInput.controllers.SetLastActive(from);
        }

        public static void Clear() { actions.Clear(); axes.Clear(); ReInput.ResetState(); }

        static State Get(string action) => actions.TryGetValue(action, out var s) ? s : actions[action] = new State();

        internal static bool IsHeld(string action, out float heldFor)
        {
            heldFor = 0;
            if (!actions.TryGetValue(action, out var s) || s.downFrame < 0 || Time.frameCount < s.downFrame || Time.frameCount >= s.releaseFrame) return false;
            heldFor = Time.unscaledTime - s.since;
            return true;
        }

        internal static bool IsDown(string action) => actions.TryGetValue(action, out var s) && s.downFrame == Time.frameCount;
        internal static bool IsUp(string action) => actions.TryGetValue(action, out var s) && s.releaseFrame == Time.frameCount && s.downFrame >= 0;
        internal static bool AnyDown() { foreach (var a in actions.Keys) if (IsDown(a)) return true; return false; }
        internal static float Axis(string action) => axes.TryGetValue(action, out var v) ? v : 0f;
    }

    public class Player
    {
        public class ControllerHelper
        {
            readonly List<Joystick> joysticks = new List<Joystick>();
            public int joystickCount => joysticks.Count;

            internal void Clear() => joysticks.Clear();

            public void AddController(Controller controller, bool removeFromOtherPlayers)
            {
                if (!(controller is Joystick j) || joysticks.Contains(j)) return;
                if (removeFromOtherPlayers) foreach (var p in ReInput.players.Players) p.controllers.joysticks.Remove(j);
                joysticks.Add(j);
            }
        }

        public readonly int id;
        public readonly ControllerHelper controllers = new ControllerHelper();
        internal Player(int id) { this.id = id; }

        public bool GetButtonDown(string actionName) => InputFeed.IsDown(actionName);
        public bool GetButton(string actionName) => InputFeed.IsHeld(actionName, out _);
        public bool GetButtonUp(string actionName) => InputFeed.IsUp(actionName);
        public bool GetAnyButtonDown() => InputFeed.AnyDown();

        // True in the frame in which the held button reaches the given time.
        public bool GetButtonTimedPressDown(string actionName, float time)
            => InputFeed.IsHeld(actionName, out var held) && held >= time && (held - Time.unscaledDeltaTime < time || InputFeed.IsDown(actionName));

        // A button pressed through the feed reads as a full axis.
        public float GetAxis(string actionName) => InputFeed.IsHeld(actionName, out _) ? 1f : InputFeed.Axis(actionName);

        // Vibration goes to the player's joysticks; without one it is dropped, as in Rewired.
        public void SetVibration(int motorIndex, float motorLevel, float duration) { }
    }

    public static class ReInput
    {
        public sealed class PlayerHelper
        {
            readonly List<Player> players = new List<Player> { new Player(0) };
            public IList<Player> Players => players.AsReadOnly();
            public Player GetPlayer(int playerId) => players.Find(p => p.id == playerId);
        }

        public sealed class ControllerHelper
        {
            readonly List<Joystick> joysticks = new List<Joystick>();
            ActiveControllerChangedDelegate lastActiveChanged;
            Controller lastActive;
            public readonly Controller Keyboard = new Controller(0, "Keyboard", ControllerType.Keyboard);
            public IList<Joystick> Joysticks => joysticks.AsReadOnly();
            public Joystick GetJoystick(int joystickId) => joysticks.Find(j => j.id == joystickId);
            public void AddLastActiveControllerChangedDelegate(ActiveControllerChangedDelegate callback) => lastActiveChanged += callback;

            internal void Reset() { joysticks.Clear(); lastActiveChanged = null; lastActive = null; }
            internal void Add(Joystick j) => joysticks.Add(j);

            internal void SetLastActive(Controller c)
            {
                if (c == lastActive) return;
                lastActive = c;
                lastActiveChanged?.Invoke(c);
            }
        }

        public static readonly PlayerHelper players = new PlayerHelper();
        public static readonly ControllerHelper controllers = new ControllerHelper();
        public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;
        public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;
        public static event Action<ControllerStatusChangedEventArgs> ControllerPreDisconnectEvent;

        internal static Joystick Connect(Joystick j)
        {
            controllers.Add(j);
            ControllerConnectedEvent?.Invoke(new ControllerStatusChangedEventArgs(j));
            return j;
        }

        // A new start: no controllers connected, no listeners.
        internal static void ResetState()
        {
            controllers.Reset();
            foreach (var p in players.Players) p.controllers.Clear();
            ControllerConnectedEvent = null; ControllerDisconnectedEvent = null; ControllerPreDisconnectEvent = null;
        }
    }
}
