// Stand-in for UnityEngine.GameObject: components, activation and hierarchy lookups (Unity engine is not available here).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_transform;
		internal bool m_active = true;
		internal bool isAsset;   // a prefab: not in any scene, never woken
		internal bool isBlank;   // a blank prefab / placeholder or a clone of one: hands out the components asked of it
		internal bool isPart;    // a part that the host's table gives a blank prefab: its components are held there, not handed out by the root
		internal Scene m_scene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, typeof(Transform)) { }
		internal GameObject(string name, bool asset, Type transformType)
		{
			this.name = name;
			isAsset = asset;
			m_transform = (Transform)Activator.CreateInstance(transformType, true);
			Attach(m_transform);
			if (!asset) { m_scene = SceneManager.activeScene; EngineLoop.gameObjects.Add(this); }
		}

		internal void Attach(Component c) { c.m_gameObject = this; components.Add(c); }

		public GameObject gameObject => this;
		public Transform transform => m_transform;
		public bool activeSelf => m_active;
		public bool activeInHierarchy => !isAsset && !m_destroyed && m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Any int is kept as the layer, while Unity only accepts 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is taken as a tag and compared as plain text, while Unity reports an error
		/// for a tag not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) => this.tag == tag;
		public Scene scene => isAsset ? default : transform.root.gameObject.m_scene;

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			bool now = activeInHierarchy;
			if (!was && now) ActivateTree();
			else if (was && !now) DeactivateTree();
		}

		internal void ActivateTree()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.m_destroyed || !activeInHierarchy) continue;
				c.AwakeOnce();
				if (!c.m_destroyed && activeInHierarchy && c.EnabledSelf) c.EnableNow();
			}
			foreach (Transform child in m_transform.children.ToArray())
				if (child.gameObject.m_active && activeInHierarchy) child.gameObject.ActivateTree();
		}

		internal void DeactivateTree()
		{
			foreach (Component c in components.ToArray())
			{
				c.DisableNow();
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			}
			foreach (Transform child in m_transform.children.ToArray())
				if (child.gameObject.m_active) child.gameObject.DeactivateTree();
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => AddComponent(type, true);

		internal Component AddComponent(Type type, bool prepare)
		{
			if (m_destroyed) return null;
			if (type == typeof(Transform)) return m_transform;
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type.IsInstanceOfType(m_transform)) return m_transform;
				var nt = (Transform)Activator.CreateInstance(type, true);
				nt.m_gameObject = this;
				nt.ReplaceOf(m_transform);
				components[components.IndexOf(m_transform)] = nt;
				m_transform.m_destroyed = true;
				m_transform = nt;
				return nt;
			}
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError("AddComponent: cannot add " + type.Name); return null; }
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type, false) != null)
			{
				Debug.LogError("Can't add component '" + type.Name + "' to " + name + " because it doesn't allow multiple components of the same type.");
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req, false) == null) AddComponent(req, prepare);
			var c = (Component)Serializer.NewInstance(type);
			Attach(c);
			if (prepare) Serializer.Prepare(c);
			if (activeInHierarchy && !c.m_destroyed)
			{
				c.AwakeOnce();
				if (!c.m_destroyed && activeInHierarchy && c.EnabledSelf) c.EnableNow();
			}
			return c;
		}

		internal Component GetComponent(Type type, bool mayAdd)
		{
			foreach (Component c in components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			// On a blank object this adds the missing component and returns it, unless a part or a
			// component of the same game class family already covers the type; Unity's
			// GetComponent only looks and gives null, and TryGetComponent here never adds.
			if (mayAdd && isBlank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !PartHolds(type) && !HoldsKindOf(type)) return AddComponent(type);
			return null;
		}

		// Whether a component of the same game class family is here already (an EnemyBehaviour is not a BossBehaviour nor a MechaBehaviour).
		bool HoldsKindOf(Type type)
		{
			foreach (Component c in components)
				for (Type b = c.GetType().BaseType; b != null && b.Assembly != typeof(Object).Assembly; b = b.BaseType)
					if (b.IsAssignableFrom(type)) return true;
			return false;
		}

		bool PartHolds(Type type)
		{
			foreach (Transform ch in m_transform.children)
				if (ch.gameObject.isPart && ch.gameObject.GetComponent(type, false) != null || ch.gameObject.PartHolds(type)) return true;
			return false;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T), true);
		public bool TryGetComponent<T>(out T component) { component = (T)(object)GetComponent(typeof(T), false); return component != null; }

		public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); Collect(typeof(T), false, true, results); }

		void Collect<T>(Type type, bool children, bool includeInactive, List<T> into)
		{
			if (!includeInactive && !activeInHierarchy && !isAsset) return;
			foreach (Component c in components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) into.Add((T)(object)c);
			if (children)
				foreach (Transform ch in m_transform.children)
					if (!ch.gameObject.m_destroyed) ch.gameObject.Collect(type, true, includeInactive, into);
		}

		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			var l = new List<Component>();
			Collect(type, true, includeInactive, l);
			if (l.Count > 0) return l[0];
			return isBlank && (includeInactive || activeInHierarchy || isAsset) ? GetComponent(type, true) : null;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(typeof(T), true, includeInactive, l); return l.ToArray(); }

		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T), false);
		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
				if (includeInactive || t.gameObject.activeInHierarchy || isAsset) { Component c = t.gameObject.GetComponent(type, false); if (c != null) return c; }
			return null;
		}

		// ---- scene lookups ----

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			bool wasActive = activeInHierarchy;
			Transform parent = m_transform.m_parent;
			DestroyTree(wasActive);
			parent?.children.Remove(m_transform);
			m_transform.m_parent = null;
		}

		void DestroyTree(bool wasActive)
		{
			foreach (Component c in components.ToArray()) c.DestroyComponent(wasActive);
			foreach (Transform ch in m_transform.children.ToArray()) ch.gameObject.DestroyTree(wasActive && ch.gameObject.m_active);
			m_destroyed = true;
			EngineLoop.dirty = true;
		}
	}
}
