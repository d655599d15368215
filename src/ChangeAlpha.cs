/*
 * Singleton that fades the sprite's alpha to 1 over half a second and, once that tween finishes,
 * back to 0 over another half second.
 */
using UnityEngine;

public class ChangeAlpha : MonoBehaviour {

	private static ChangeAlpha _instance;

	public GameObject sprite;

	
	public static ChangeAlpha instance { get { return _instance; } }

	void Awake()
	{
		// A later instance logs an error and leaves the first one registered.
		if (_instance != null) 
		{
			Debug.LogError("Multiple Game Instances Exist.");
			return;
		}
		_instance = this;
		
	}

	public void Play(){
		TweenAlpha TA = TweenAlpha.Begin( sprite, 0.5f, 1f);
		TA.AddOnFinished (new EventDelegate.Callback(FadeOut));
	}

	public void FadeOut(){
		TweenAlpha TA = TweenAlpha.Begin( sprite, 0.5f, 0f);

	}
}
