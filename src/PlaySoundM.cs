/*
 * Plays the named effect sound each time the object is enabled.
 */
using UnityEngine;

public class PlaySoundM : MonoBehaviour {

	public string playerMasterGroup = string.Empty;

	void OnEnable()
	{		
        SoundManager.Instance.PlayEffectSound(playerMasterGroup);
    }
}
