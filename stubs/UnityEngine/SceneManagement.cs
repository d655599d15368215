// Stand-in for the Unity engine's SceneManagement: additive loads, unloads and the active scene, through Engine.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.Ask(sceneName, mode == LoadSceneMode.Additive); }

		public static bool UnloadScene(string sceneName)
		{
			Engine.Unload(sceneName);
			return true;
		}

		public static Scene GetSceneByName(string name) { return new Scene { name = name }; }

		public static bool SetActiveScene(Scene scene) { return Engine.SetActive(scene.name); }
	}
}
