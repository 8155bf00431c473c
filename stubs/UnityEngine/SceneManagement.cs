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
		public int handle => m_Handle;
		public string name => m_Name;
		public string path => m_Name == null ? "" : "Assets/Scenes/" + m_Name + ".unity";
		public int buildIndex => m_Name == null ? -1 : SceneManager.ScenesInBuild.IndexOf(m_Name);
		public bool isLoaded => m_Handle != 0 && (SceneManager.activeScene.m_Handle == m_Handle || m_Handle == SceneManager.dontDestroyScene.m_Handle);
		public bool IsValid() => m_Handle != 0;
		public int rootCount => GetRootGameObjects().Length;
		public GameObject[] GetRootGameObjects()
		{
			Scene self = this;
			return EngineLoop.gameObjects.FindAll(g => !g.m_destroyed && g.transform.parent == null && g.m_scene == self).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
		public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
		public bool Equals(Scene o) => m_Handle == o.m_Handle;
		public override bool Equals(object o) => o is Scene s && Equals(s);
		public override int GetHashCode() => m_Handle;
	}

	public static class SceneManager
	{
		/// <summary>The scene names of the build settings, in order (buildIndex); the host may fill it.</summary>
		public static readonly List<string> ScenesInBuild = new List<string>();
		static int lastHandle = 2;
		internal static Scene dontDestroyScene = new Scene { m_Handle = 1, m_Name = "DontDestroyOnLoad" };
		internal static Scene activeScene = new Scene { m_Handle = 2, m_Name = "Boot" };
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		public static int sceneCount => 1;
		public static int sceneCountInBuildSettings => ScenesInBuild.Count;
		public static Scene GetActiveScene() => activeScene;
		public static bool SetActiveScene(Scene scene) => scene == activeScene;
		public static Scene GetSceneAt(int index) => activeScene;
		public static Scene GetSceneByName(string name) => activeScene.name == name ? activeScene : default;
		public static Scene GetSceneByBuildIndex(int buildIndex) => activeScene.buildIndex == buildIndex ? activeScene : default;

		static string NameOf(int buildIndex) => buildIndex >= 0 && buildIndex < ScenesInBuild.Count ? ScenesInBuild[buildIndex] : throw new ArgumentException("Scene with build index " + buildIndex + " is not in the build settings.");

		/// <summary>Like Unity, the load happens at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode, null));
		public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex));
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			pending.Add((sceneName, mode, op));
			return op;
		}
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex));
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
		public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.Complete(); return op; }
		public static AsyncOperation UnloadSceneAsync(Scene scene) { var op = new AsyncOperation(); op.Complete(); return op; }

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

		/// <summary>Loads a scene now: the old scene's objects are destroyed, then sceneLoaded is raised.</summary>
		public static void LoadSceneNow(string sceneName) => Load(sceneName, LoadSceneMode.Single);

		static void Load(string name, LoadSceneMode mode)
		{
			Scene old = activeScene;
			var scene = new Scene { m_Handle = ++lastHandle, m_Name = name };
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in EngineLoop.gameObjects.ToArray())
					if (!go.m_destroyed && go.transform.parent == null && go.m_scene != dontDestroyScene) go.DestroyNow();
				activeScene = scene;
				Time.LevelLoaded();
				sceneUnloaded?.Invoke(old);
				activeSceneChanged?.Invoke(old, scene);
			}
			sceneLoaded?.Invoke(scene, mode);
		}

		internal static void ResetState()
		{
			pending.Clear();
			sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
			lastHandle = 2;
			activeScene = new Scene { m_Handle = 2, m_Name = "Boot" };
		}
	}
}
