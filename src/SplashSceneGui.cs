/*
 * Publishes itself as the static instance in Awake, then pushes defaultPanel in Start when one is
 * set.
 */
using UnityEngine;

public class SplashSceneGui : GameGui
{
	private static SplashSceneGui			_instance;

	public static SplashSceneGui			instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	void Start ()
	{
		if (defaultPanel != null)
		{
			PushPanel(defaultPanel);
		}
	}
}
