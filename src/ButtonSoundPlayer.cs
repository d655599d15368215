/*
 * Plays the configured effect sound group when the object is clicked.
 */
using UnityEngine;

public class ButtonSoundPlayer : MonoBehaviour {

    public string soundGroup = "Button";

    void OnClick()
    {
        SoundManager.Instance.PlayEffectSound(soundGroup);
    }
}
