// Stand-in for UnityEngine.Component / Behaviour / MonoBehaviour: life-cycle messages, coroutines and Invoke (Unity engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken, m_enabledCalled, m_started;

		public GameObject gameObject => m_gameObject;
		public Transform transform => m_gameObject?.m_transform;
		internal override string GetName() => m_gameObject != null ? m_gameObject.name : base.GetName();
		internal override void SetName(string value) { if (m_gameObject != null) m_gameObject.name = value; else base.SetName(value); }
		public bool CompareTag(string tag) => m_gameObject.CompareTag(tag);

		public T GetComponent<T>() => m_gameObject.GetComponent<T>();
		public bool TryGetComponent<T>(out T component) => m_gameObject.TryGetComponent(out component);
		public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

		internal virtual bool EnabledSelf => true;

		internal void AwakeOnce()
		{
			if (m_awoken) return;
			m_awoken = true;
			if (UnityMessages.Of(GetType()).any) EngineLoop.live.Add(this);
			UnityMessages.Call(this, UnityMessages.Of(GetType()).Awake);
		}
		internal void EnableNow()
		{
			if (m_enabledCalled || m_destroyed || !m_awoken) return;
			m_enabledCalled = true;
			UnityMessages.Call(this, UnityMessages.Of(GetType()).OnEnable);
			// Unlike Unity, which fires animation events from keyframes of the playing clip, this
			// stub schedules them on enable. It uses the Animator's event fields, or a table keyed
			// by the component's type name.
			if (this is Animator a && a.eventTarget != null) EngineLoop.ScheduleAnimationEvent(a.eventTarget, a.eventMethod, a.eventFrames);
			else if (PrefabTable.AnimationEvents.TryGetValue(GetType().Name, out var ev)) EngineLoop.ScheduleAnimationEvent(this, ev.method, ev.frames);
			if (!m_started) { if (UnityMessages.Of(GetType()).any) EngineLoop.startQueue.Add(this); else m_started = true; }
		}
		internal void DisableNow()
		{
			if (!m_enabledCalled) return;
			m_enabledCalled = false;
			UnityMessages.Call(this, UnityMessages.Of(GetType()).OnDisable);
		}

		internal void DestroyComponent(bool wasActive)
		{
			if (m_destroyed) return;
			DisableNow();
			if (this is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.CancelInvoke(); }
			if (m_awoken) UnityMessages.Call(this, UnityMessages.Of(GetType()).OnDestroy);
			m_destroyed = true;
			EngineLoop.dirty = true;
		}

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			if (this is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			DestroyComponent(m_gameObject.activeInHierarchy);
			m_gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal override bool EnabledSelf => m_enabled;
		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_gameObject == null || !m_gameObject.activeInHierarchy) return;
				if (value) EnableNow(); else DisableNow();
			}
		}
		public bool isActiveAndEnabled => m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (m_gameObject == null || !m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			EngineLoop.coroutines.Add(co);
			co.Advance();
			return co;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineLoop.coroutines.ToArray()) if (c.owner == this) c.Stop();
		}

		public void CancelInvoke() => EngineLoop.invokes.RemoveAll(i => i.owner == this);
	}

	// The message methods Unity calls by name (any visibility, inherited), found once per type.
	internal sealed class UnityMessages
	{
		public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit;
		internal bool any;
		static readonly Dictionary<Type, UnityMessages> cache = new Dictionary<Type, UnityMessages>();

		public static UnityMessages Of(Type t)
		{
			if (cache.TryGetValue(t, out UnityMessages m)) return m;
			m = new UnityMessages();
			foreach (FieldInfo f in typeof(UnityMessages).GetFields()) { var mi = FindMethod(t, f.Name, 0, true); f.SetValue(m, mi); m.any |= mi != null; }
			return cache[t] = m;
		}

		internal static MethodInfo FindMethod(Type t, string name, int argCount, bool stopAtEngine = false)
		{
			for (; t != null && t != typeof(object); t = t.BaseType)
			{
				if (stopAtEngine && (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(ScriptableObject))) break;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) return m;
			}
			return null;
		}

		internal static object Call(object target, MethodInfo m, object[] args = null)
		{
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				// Unlike Unity, which always logs the exception and goes on, this stub rethrows
				// the inner exception with its original stack when RethrowExceptions is set.
				if (EngineLoop.RethrowExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(inner).Throw();
				Debug.LogException(inner, target as Object);
				return null;
			}
		}
	}
}
