/*
 * Plays named clips on four channels (speech, background, effect and gameplay), each with its own
 * AudioSource and clip list. Its own Instance getter instantiates the SoundManager prefab from
 * Resources when none is registered, instead of using the base singleton lookup. The play methods
 * look the name up in the matching list and do nothing when it is missing, except that effect and
 * gameplay each fall back to the other's list and source. Update keeps the gameplay source stopped
 * and inactive while the game is paused on an active gameplay panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviourSingleton<SoundManager>
{
	public AudioSource SpeechSoundSource;
	public AudioSource BackgroundSoundSource;
	public AudioSource EffectSoundSource;
	public AudioSource GameplaySoundSource;

	public List<AudioClip> listSpeechSnd;
	public List<AudioClip> listBackgroundSnd;
	public List<AudioClip> listEffectSnd;
	public List<AudioClip> listGameplaySnd;

	public string currentBackgroundSoundName = string.Empty;
	public bool continuePlayBackground = false;

	/// <summary>
	/// Separate from the base class instance field; Instance and Awake here read and write only
	/// this one.
	/// </summary>
	private static SoundManager _instance = null;
	public static new SoundManager Instance
	{
		get {
			if(_instance == null)
			{
				GameObject go = Instantiate(Resources.Load("SoundManager")) as GameObject;
				_instance = go.GetComponent<SoundManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// This Awake only records the first instance; it neither destroys later copies nor calls Init.
	/// </summary>
	new void Awake()
	{
		if(_instance == null)
		{
			_instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if(Game._isPause && GamePlayUIState.instance != null && GamePlayUIState.instance.gameObject.activeSelf)
		{
			GameplaySoundSource.Stop();
			GameplaySoundSource.gameObject.SetActive(false);
		}
		else
		{
			// Re-enables the gameplay source on every frame in which the pause condition does not
			// hold.
			GameplaySoundSource.gameObject.SetActive(true);
		}
	}

	public override void Init(){
	}

	public void PlaySpeechSound(string clip)
	{
		if (Game.instance.mode == GameMode.EDITOR) return;

		AudioClip tempClip = GetSpeechAudioClipFromName(clip);
		if(tempClip != null)
		{
			SpeechSoundSource.clip = tempClip;
			SpeechSoundSource.Play();
		}
	}

	public void PlayBackgroundSound(string clip)
	{
		if (Game.instance.mode == GameMode.EDITOR) return;

		AudioClip tempClip = GetBackgroundAudioClipFromName(clip);
		if(tempClip != null)
		{
			// The name is stored only when a clip was found, so a failed lookup keeps the previous
			// value.
			currentBackgroundSoundName = clip;
			BackgroundSoundSource.clip = tempClip;
			BackgroundSoundSource.Play();
		}
	}

	public void PlayEffectSound(string clip)
	{
		AudioClip tempClip = GetEffectAudioClipFromName(clip);
		if(tempClip != null)
		{
			EffectSoundSource.clip = tempClip;
			EffectSoundSource.Play();
		}
		else
		{
			tempClip = GetGameplayAudioClipFromName(clip);
			if(tempClip != null)
			{
				GameplaySoundSource.clip = tempClip;
				GameplaySoundSource.Play();
			}
		}
	}

	public void PlayGameplaySound(string clip)
	{
		if (Game.instance.mode == GameMode.EDITOR) return;

		AudioClip tempClip = GetGameplayAudioClipFromName(clip);
		if(tempClip != null)
		{
			GameplaySoundSource.clip = tempClip;
			GameplaySoundSource.Play();
		}
		else
		{
			tempClip = GetEffectAudioClipFromName(clip);
			if(tempClip != null)
			{
				EffectSoundSource.clip = tempClip;
				EffectSoundSource.Play();
			}
		}
	}

	public void PauseBackgroundSound(bool isPause)
	{
		if(isPause)
		{
			BackgroundSoundSource.Pause();
		}
		else
		{
			BackgroundSoundSource.UnPause();
		}
	}

	/// <summary>
	/// Linear search in which the first clip whose name matches exactly wins; null means no match.
	/// </summary>
	public AudioClip GetSpeechAudioClipFromName(string name)
	{
		foreach(AudioClip clip in listSpeechSnd)
		{
			if(name == clip.name)
				return clip;
		}
		return null;
	}

	public AudioClip GetEffectAudioClipFromName(string name)
	{
		foreach(AudioClip clip in listEffectSnd)
		{
			if(name == clip.name)
				return clip;
		}
		return null;
	}

	public AudioClip GetGameplayAudioClipFromName(string name)
	{
		foreach(AudioClip clip in listGameplaySnd)
		{
			if(name == clip.name)
				return clip;
		}
		return null;
	}

	public AudioClip GetBackgroundAudioClipFromName(string name)
	{
		foreach(AudioClip clip in listBackgroundSnd)
		{
			if(name == clip.name)
				return clip;
		}
		return null;
	}
}
