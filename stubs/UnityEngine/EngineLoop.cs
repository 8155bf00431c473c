// Stand-in for Unity's player loop, Time and the coroutine yield instructions (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The frame loop the host drives: one <see cref="Step()"/> is one frame of 1/60 s (times Time.timeScale).</summary>
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 60f;
		/// <summary>When true, exceptions thrown by game messages propagate instead of being logged as Unity does.</summary>
		public static bool RethrowExceptions;
		public static bool InFrame { get; private set; }

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Component> live = new List<Component>();
		internal static readonly List<Component> startQueue = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
		internal static readonly List<(Component target, string method, int frame)> animationEvents = new List<(Component, string, int)>();
		internal static bool dirty;
		static double fixedAccumulator;

		internal sealed class Invocation { public MonoBehaviour owner; public MethodInfo method; public double at; public float repeat; }

		/// <summary>The live root objects of every scene (DontDestroyOnLoad ones included), in creation order.</summary>
		public static GameObject[] Roots() => gameObjects.FindAll(g => !g.m_destroyed && g.transform.parent == null).ToArray();

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step()
		{
			// The host's input between frames stands for the last frame's input events: what it destroyed is gone by now.
			RunDestroys();
			InFrame = true;
			try
			{
				Time.Advance();
				Input.BeginFrame();
				SceneManager.ProcessPending();
				RunStarts();
				fixedAccumulator += Time.deltaTime;
				Time.inFixedTimeStep = true;
				while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-7)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.fixedTime += Time.fixedDeltaTime;
					CallAll(m => m.FixedUpdate);
				}
				Time.inFixedTimeStep = false;
				CallAll(m => m.Update);
				foreach (Coroutine c in coroutines.ToArray()) if (c.Ready) c.Advance();
				RunInvokes();
				RunAnimationEvents();
				CallAll(m => m.LateUpdate);
				foreach (Coroutine c in coroutines.ToArray()) if (c.endOfFrame && !c.done) c.Advance();
				RunDestroys();
				Application.HandleQuit();
			}
			finally
			{
				Compact();
				InFrame = false;
			}
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				Component[] q = startQueue.ToArray();
				startQueue.Clear();
				foreach (Component c in q)
				{
					if (c.m_destroyed || c.m_started || !c.m_enabledCalled) continue;
					c.m_started = true;
					if (UnityMessages.Call(c, UnityMessages.Of(c.GetType()).Start) is IEnumerator e && c is MonoBehaviour mb && !mb.m_destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
				}
			}
		}

		static void CallAll(Func<UnityMessages, MethodInfo> pick)
		{
			foreach (Component c in live.ToArray())
			{
				if (c.m_destroyed || !c.m_enabledCalled || !c.m_started) continue;
				MethodInfo m = pick(UnityMessages.Of(c.GetType()));
				if (m != null) UnityMessages.Call(c, m);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.owner == null) { invokes.Remove(inv); continue; }
				if (inv.at > Time.timeAsDouble + 1e-9) continue;
				if (inv.repeat >= 0f) inv.at += inv.repeat; else invokes.Remove(inv);
				UnityMessages.Call(inv.owner, inv.method);
			}
		}

		internal static void ScheduleAnimationEvent(Component target, string method, int frames) => animationEvents.Add((target, method, Time.frameCount + frames));

		// The animation events whose frame has come, called on their target if it still plays (alive and active).
		static void RunAnimationEvents()
		{
			foreach (var ev in animationEvents.FindAll(e => e.frame <= Time.frameCount))
			{
				animationEvents.Remove(ev);
				if (ev.target != null && ev.target.gameObject.activeInHierarchy) UnityMessages.Call(ev.target, UnityMessages.FindMethod(ev.target.GetType(), ev.method, 0));
			}
		}

		internal static void RunDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				var due = pendingDestroy.FindAll(p => p.at <= Time.timeAsDouble + 1e-9);
				if (due.Count == 0) return;
				pendingDestroy.RemoveAll(p => p.at <= Time.timeAsDouble + 1e-9);
				foreach (var p in due) if (!p.obj.m_destroyed) p.obj.DestroyNow();
			}
		}

		static void Compact()
		{
			if (!dirty) return;
			dirty = false;
			gameObjects.RemoveAll(g => g.m_destroyed);
			live.RemoveAll(c => c.m_destroyed);
			coroutines.RemoveAll(c => c.owner.m_destroyed);
		}

		/// <summary>Clears every object and all engine state (time, input, scenes, quit flag, caches) between tests.</summary>
		public static void Reset()
		{
			foreach (GameObject go in gameObjects) { go.m_destroyed = true; foreach (Component c in go.components) c.m_destroyed = true; }
			gameObjects.Clear(); live.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); animationEvents.Clear();
			dirty = false; fixedAccumulator = 0;
			Time.ResetState(); Input.ResetState(); SceneManager.ResetState(); Application.ResetState();
			Serializer.ResetState(); Resources.ResetState(); Random.InitState(0);
		}
	}

	public static class Time
	{
		static double t, ut;
		public static float time => (float)t;
		public static double timeAsDouble => t;
		public static float unscaledTime => (float)ut;
		public static double unscaledTimeAsDouble => ut;
		/// <summary>
		/// Real time here is frame time, growing by 1/60 s per Step rather than with the wall
		/// clock, so WaitForSecondsRealtime counts frames where Unity would measure elapsed real
		/// time.
		/// </summary>
		public static double realtimeSinceStartupAsDouble => ut;
		static float dt;
		public static float deltaTime { get => inFixedTimeStep ? fixedDeltaTime : dt; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get; internal set; }
		public static int frameCount { get; private set; }
		public static bool inFixedTimeStep { get; internal set; }

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = EngineLoop.FrameTime;
			dt = EngineLoop.FrameTime * timeScale;
			t += dt;
			ut += EngineLoop.FrameTime;
		}
		internal static void ResetState()
		{
			t = ut = 0; dt = 0; unscaledDeltaTime = 0; frameCount = 0; fixedTime = 0;
			timeScale = 1f; fixedDeltaTime = 0.02f; inFixedTimeStep = false;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double until = -1;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Time.realtimeSinceStartupAsDouble + waitTime;
				bool wait = Time.realtimeSinceStartupAsDouble + 1e-9 < until;
				if (!wait) until = -1;
				return wait;
			}
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => predicate();
	}

	public class AsyncOperation : YieldInstruction
	{
		Action<AsyncOperation> onCompleted;
		public bool isDone { get; private set; }
		public bool allowSceneActivation { get; set; } = true;
		internal void Complete() { isDone = true; onCompleted?.Invoke(this); onCompleted = null; }
	}

	/// <summary>A running coroutine: a stack of enumerators (nested ones run inside it) and what it waits on.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		int readyFrame;
		double readyTime;
		object waitOn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal void Stop() { done = true; EngineLoop.coroutines.Remove(this); }

		internal bool Ready => !done && !endOfFrame && Time.frameCount >= readyFrame && Time.timeAsDouble + 1e-9 >= readyTime
			&& (waitOn == null || (waitOn is Coroutine c ? c.done : ((AsyncOperation)waitOn).isDone));

		internal void Advance()
		{
			readyTime = double.MinValue; waitOn = null; endOfFrame = false;
			while (!done)
			{
				if (owner.m_destroyed) { Stop(); return; }
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Stop();
					if (EngineLoop.RethrowExceptions) throw;
					Debug.LogException(e, owner);
					return;
				}
				if (done) return;
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Stop();
						foreach (Coroutine w in EngineLoop.coroutines.ToArray()) if (w.waitOn == this && !w.endOfFrame) w.Advance();
						return;
					}
					continue;
				}
				object y = top.Current;
				readyFrame = Time.frameCount + 1;
				// WaitForFixedUpdate has no case below, so it acts like yield null and resumes on
				// the next frame's coroutine pass after Update, whereas Unity resumes it right
				// after the physics step.
				switch (y)
				{
					case IEnumerator nested: stack.Push(nested); continue;
					case WaitForSeconds w: readyTime = Time.timeAsDouble + w.m_Seconds; break;
					case WaitForEndOfFrame _: endOfFrame = true; break;
					case Coroutine c: if (!c.done) { waitOn = c; readyFrame = Time.frameCount; } break;
					case AsyncOperation op: if (!op.isDone) waitOn = op; break;
				}
				return;
			}
		}
	}
}
