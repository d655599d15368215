using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads a level scene additively under the UI, in place of the level scene it loaded before.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	private static LevelLoader runner;
	private static int loads;
	private static readonly List<GameObject> loaded = new List<GameObject>();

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
			loaded.Clear();
		}
		loads++;
		runner.StartCoroutine(LoadScene(scene));
	}

	public static void LoadDefaultBackground()
	{
		Load("JapanBackground");
	}

	/// <summary>
	/// The roots that appear while the scene loads are taken as that scene's objects.
	/// </summary>
	private static IEnumerator LoadScene(string scene)
	{
		foreach (GameObject root in loaded)
		{
			if (root != null)
				Destroy(root);
		}
		loaded.Clear();

		HashSet<GameObject> before = new HashSet<GameObject>(Engine.Roots());
		yield return Application.LoadLevelAdditiveAsync(scene);
		loaded.AddRange(Engine.Roots().Where(root => !before.Contains(root)));
		loads--;
	}
}
