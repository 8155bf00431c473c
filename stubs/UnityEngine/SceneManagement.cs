// Stand-in for UnityEngine.SceneManagement: scene loading destroys the old scene's objects and raises sceneLoaded for the host to build the new one (Unity engine is not available here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene : IEquatable<Scene>
	{
		internal int m_Handle;
		internal string m_Name;
		public string name => m_Name;
		public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
		public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
		public bool Equals(Scene o) => m_Handle == o.m_Handle;
		public override bool Equals(object o) => o is Scene s && Equals(s);
		public override int GetHashCode() => m_Handle;
	}

	public static class SceneManager
	{
		static int lastHandle = 2;
		internal static Scene dontDestroyScene = new Scene { m_Handle = 1, m_Name = "DontDestroyOnLoad" };
		internal static Scene activeScene = new Scene { m_Handle = 2, m_Name = "Boot" };
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => activeScene;

		/// <summary>Like Unity, the load happens at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		/// <summary>
		/// Any name is queued here, unlike Unity, which logs an error and loads nothing for a scene
		/// missing from the build settings.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode, null));

		internal static void ProcessPending()
		{
			while (pending.Count > 0)
			{
				var (name, mode, op) = pending[0];
				pending.RemoveAt(0);
				if (op != null && !op.allowSceneActivation) { pending.Add((name, mode, op)); return; }
				Load(name, mode);
				op?.Complete();
			}
		}

		/// <summary>
		/// Only sceneLoaded is raised here, unlike Unity, which also raises sceneUnloaded and
		/// activeSceneChanged on a Single load.
		/// </summary>
		static void Load(string name, LoadSceneMode mode)
		{
			var scene = new Scene { m_Handle = ++lastHandle, m_Name = name };
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in EngineLoop.gameObjects.ToArray())
					if (!go.m_destroyed && go.transform.parent == null && go.m_scene != dontDestroyScene) go.DestroyNow();
				activeScene = scene;
			}
			sceneLoaded?.Invoke(scene, mode);
		}

		internal static void ResetState()
		{
			pending.Clear();
			sceneLoaded = null;
			lastHandle = 2;
			activeScene = new Scene { m_Handle = 2, m_Name = "Boot" };
		}
	}
}
