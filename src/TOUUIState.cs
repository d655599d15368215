/*
 * Splash-scene terms panel: opens the terms page externally, or records acceptance and loads the
 * next scene.
 */
using UnityEngine;

public class TOUUIState : AnimatedPanel {

	public void ShowTOU()
	{
		Application.OpenURL("http://terms.example/sp/agreement/index.html"); 
	}

	public void AcceptTOU()
	{
		PlayerPrefs.SetInt("hasPlayed", 1);
		SplashSceneGui.instance.currentPanel.alpha = 0;
		
		StartCoroutine(LogoUIState.LoadAnotherScene());
	}
}
