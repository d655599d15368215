using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a level scene additively under the UI, in place of the level scene it loaded before.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	private static LevelLoader runner;
	private static int loads;
	private static string current;

	public static bool IsLoading
	{
		get { return runner != null && loads > 0; }
	}

	public static void Load(string scene)
	{
		if (runner == null)
		{
			runner = new GameObject("LevelLoader").AddComponent<LevelLoader>();
			DontDestroyOnLoad(runner.gameObject);
			loads = 0;
			current = null;
		}
		loads++;
		runner.StartCoroutine(LoadScene(scene));
	}

	public static void LoadDefaultBackground()
	{
		Load("JapanBackground");
	}

	/// <summary>
	/// The level becomes the active scene, so what is made while it plays (the player) is unloaded with it.
	/// </summary>
	private static IEnumerator LoadScene(string scene)
	{
		if (current != null)
			SceneManager.UnloadScene(current);
		current = scene;
		yield return SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
		SceneManager.SetActiveScene(SceneManager.GetSceneByName(scene));
		loads--;
	}
}
