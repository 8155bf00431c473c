// Stand-in for UnityEngine's object model: Object identity, destruction, cloning and lookup (Unity engine is not available here).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int m_id = ++lastId;
		internal bool m_destroyed;
		string m_name = "";

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => m_name;
		internal virtual void SetName(string value) => m_name = value;
		public int GetInstanceID() => m_id;
		public override int GetHashCode() => m_id;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && m_destroyed;
		public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

		static bool IsNull(Object o) => o is null || o.m_destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		// ---- destruction ----
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.pendingDestroy.Add((obj, Time.timeAsDouble + Math.Max(0f, t)));
		}

		internal virtual void DestroyNow()
		{
			if (m_destroyed) return;
			if (this is ScriptableObject) { UnityMessages.Call(this, UnityMessages.Of(GetType()).OnDisable); UnityMessages.Call(this, UnityMessages.Of(GetType()).OnDestroy); }
			m_destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.m_scene = SceneManagement.SceneManager.dontDestroyScene;
		}

		// ---- lookup ----
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T), false);
		public static Object FindObjectOfType(Type type, bool includeInactive)
		{
			foreach (Object o in EnumerateLive(type, includeInactive)) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
		{
			var list = new List<T>();
			foreach (Object o in EnumerateLive(typeof(T), includeInactive)) list.Add((T)o);
			return list.ToArray();
		}
		public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);
		public static Object[] FindObjectsOfType(Type type, bool includeInactive) => new List<Object>(EnumerateLive(type, includeInactive)).ToArray();

		static IEnumerable<Object> EnumerateLive(Type type, bool includeInactive)
		{
			foreach (GameObject go in EngineLoop.gameObjects.ToArray())
			{
				if (go.m_destroyed || !(includeInactive || go.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray())
					if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- cloning ----
		public static Object Instantiate(Object original) => CloneObject(original, null, false, default, default, true);
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => CloneObject(original, parent, false, default, default, instantiateInWorldSpace);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => CloneObject(original, null, true, position, rotation, true);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => CloneObject(original, parent, true, position, rotation, true);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate(original, parent, false);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

		static Object CloneObject(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot, bool worldStays)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy;
				if (original is ScriptableObject)
				{
					copy = (Object)Serializer.NewInstance(original.GetType());
					Serializer.CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
				}
				else { copy = (Object)memberwiseClone(original); copy.m_id = ++lastId; }
				copy.name = original.name + "(Clone)";
				if (copy is ScriptableObject) { UnityMessages.Call(copy, UnityMessages.Of(copy.GetType()).Awake); UnityMessages.Call(copy, UnityMessages.Of(copy.GetType()).OnEnable); }
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject root = CloneTree(srcGo, map, pairs);
			foreach (var (from, to) in pairs) Serializer.CopyFields(from, to, map);
			root.name = srcGo.name + "(Clone)";
			Transform rt = root.transform;
			if (parent != null)
			{
				rt.AttachRaw(parent);
				if (!place && worldStays) { rt.position = srcGo.transform.position; rt.rotation = srcGo.transform.rotation; }
			}
			else if (!srcGo.isAsset && srcGo.transform.parent != null) { rt.localPosition = srcGo.transform.position; rt.localRotation = srcGo.transform.rotation; }
			if (place) { rt.position = pos; rt.rotation = rot; }
			if (root.activeInHierarchy) root.ActivateTree();
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name, false, src.transform.GetType());
			go.m_active = src.m_active; go.tag = src.tag; go.layer = src.layer; go.isBlank = src.isBlank; go.isPart = src.isPart;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyLocal(src.transform);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.m_destroyed) continue;
				var nc = (Component)Serializer.NewInstance(c.GetType());
				if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
				go.Attach(nc);
				map[c] = nc;
				pairs.Add((c, nc));
			}
			foreach (Transform child in src.transform.children.ToArray())
			{
				if (child.gameObject.m_destroyed) continue;
				CloneTree(child.gameObject, map, pairs).transform.AttachRaw(go.transform);
			}
			return go;
		}

		static readonly Func<object, object> memberwiseClone = (Func<object, object>)Delegate.CreateDelegate(typeof(Func<object, object>),
			typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
		internal static object MemberwiseCopy(object o) => memberwiseClone(o);
	}
}
