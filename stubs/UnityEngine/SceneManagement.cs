// Stand-in for the Unity engine (host, not rebuilt): SceneManager and Scene; the host builds each scene (Stubs.Engine.SceneBuilder).
using System;
using Stubs;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
		public string name { get; }
		public int buildIndex { get; }
	}

	public enum LoadSceneMode { Single = 0 }

	public static class SceneManager
	{
		// Raised after a load, once the new scene's objects had Awake/OnEnable (before their Start).
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		internal static void Loaded()
		{
			try { sceneLoaded?.Invoke(Engine.activeScene, LoadSceneMode.Single); }
			catch (Exception e) { Debug.LogException(e); }
		}

		public static Scene GetActiveScene() => Engine.activeScene;

		// As in Unity, the load happens at the end of the frame.
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex >= 0 && sceneBuildIndex < Engine.BuildScenes.Count) LoadScene(Engine.BuildScenes[sceneBuildIndex]);
			else Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
		}
	}
}
