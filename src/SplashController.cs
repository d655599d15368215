/*
 * Shows two splash panels in turn while the "Start" scene loads in the background, then plays the
 * intro movie and lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;

public class SplashController : MonoBehaviour {

	public UIPanel panel1;
	public UIPanel panel2;
	AsyncOperation async = null;
	
	IEnumerator Start()
	{
		SoundManager.Instance.PauseBackgroundSound(true);
		// The coroutine runs up to its first yield immediately, so async is already set before
		// Start resumes and uses it.
		StartCoroutine(LoadAnotherScene());
		TweenAlpha.Begin(panel1.gameObject, 1, 1);
		yield return new WaitForSeconds(3);
		TweenAlpha.Begin(panel1.gameObject, 1, 0);
		
		yield return new WaitForSeconds(1);
		TweenAlpha.Begin(panel2.gameObject, 1, 1);
		yield return new WaitForSeconds(3);
		TweenAlpha.Begin(panel2.gameObject, 1, 0);
		
		yield return new WaitForSeconds(1);
		Game.PlayIntroMovie();

		async.allowSceneActivation = true;
	}

	IEnumerator LoadAnotherScene() {
		async = Application.LoadLevelAsync("Start");
		
		async.allowSceneActivation = false;

		Debug.LogError("Percent : " + async.progress.ToString());
		
		yield return async;
		
		Debug.LogError("Loading complete");
	}

	void Update () {
	
	}
}
