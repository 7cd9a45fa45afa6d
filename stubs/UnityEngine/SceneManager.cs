// Stand-in for Unity's engine: SceneManager; the host builds each scene's objects through EngineHost.SceneBuilder.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool IsValid() => name != null;
	}

	public static class SceneManager
	{
		static Scene active;
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => active;

		// Inside a frame the load happens when the frame ends, as in Unity; outside (host, tests) at once.
		public static void LoadScene(string sceneName)
		{
			if (EngineHost.inFrame) EngineHost.pendingScene = sceneName;
			else LoadNow(sceneName);
		}

		internal static void LoadNow(string sceneName)
		{
			foreach (var go in EngineHost.objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) EngineHost.DestroyNow(go);
			active = new Scene { name = sceneName, buildIndex = EngineHost.ScenesInBuild.IndexOf(sceneName) };
			EngineHost.SceneBuilder?.Invoke(sceneName);
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}

		internal static void Clear() { active = default; sceneLoaded = null; }
	}
}
