/*
 * Plays the named effect sound whenever the pool hands this object out, and also on enable if
 * playOnEnable is set. These two triggers are independent of each other.
 */
using UnityEngine;

public class PlaySoundMaster : MonoBehaviour, IFastPoolItem {

	public bool playOnEnable = false;
	public string playerMasterGroup = string.Empty;

	public void OnFastInstantiate ()
	{
        SoundManager.Instance.PlayEffectSound(playerMasterGroup);
	}

	public void OnFastDestroy ()
	{
		
	}

	void OnEnable()
	{	
		if (playOnEnable)
        {
			SoundManager.Instance.PlayEffectSound(playerMasterGroup);
		}
	}
}
