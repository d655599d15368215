/*
 * Plays an enemy's sound when its head object comes within 6.5 units ahead of the player. The
 * sound plays either once or every 0.75 s until the head is 1.5 units behind the player. Awake
 * saves the loop setting, and OnEnable restores it along with the one-shot flags, so a pooled
 * reuse starts fresh.
 */
using UnityEngine;

public class EnemySound : MonoBehaviour
{

   
    bool isPlayWhenAppearOnScreen;
    public bool isLoopWhileCrossScreen;
    public GameObject headObj;
    public string soundName;
    public bool playOnce;

    bool played;
    bool loopWhileCrossScreen;

    void Awake ()
    {
        loopWhileCrossScreen = isLoopWhileCrossScreen;
    }

	// Use this for initialization
	void Start ()
    {
     
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // OnEnable resets this private flag, so the one-shot block runs once per enable.
	    if (isPlayWhenAppearOnScreen == false)
        {
            if ((-PlayerController.instance.gameObject.transform.position.x + headObj.transform.position.x) <= 6.5f)
            {
                // The flag is set before the mode check, so if the game is not in PLAYING when the
                // head comes into range, the one-shot sound is skipped for this activation.
                isPlayWhenAppearOnScreen = true;

                if (Game.instance.mode == GameMode.PLAYING)
                {
                    if(playOnce == false)
                    {
                        SoundManager.Instance.PlayGameplaySound(soundName);
                    }

                    if (playOnce == true && played == false)
                    {
                        SoundManager.Instance.PlayGameplaySound(soundName);
                        played = true;
                    }
                }
            }
        }

        // Loop mode clears its own flag so the repeat starts only once per enable, every 0.75 s.
        if (isLoopWhileCrossScreen == true)
        {
            if ((-PlayerController.instance.gameObject.transform.position.x + headObj.transform.position.x) <= 6.5f)
            {
                isLoopWhileCrossScreen = false;
                InvokeRepeating("PlaySoundLoop", 0f, 0.75f);
                return;
            }
        }

        if (isLoopWhileCrossScreen == false)
        {
            // Objects without looping also reach this branch every frame; CancelInvoke with
            // nothing scheduled has no effect.
            if ((-PlayerController.instance.gameObject.transform.position.x + headObj.transform.position.x) <= -1.5f)
            {
                CancelInvoke("PlaySoundLoop");
            }
        }
    }

    void PlaySoundLoop()
    {
        if (Game.instance.mode == GameMode.PLAYING)
        {
            SoundManager.Instance.PlayGameplaySound(soundName);
        }
    }

    /// <summary>
    /// Stopping the repeat here keeps a disabled or pooled object silent.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke("PlaySoundLoop");
    }

    private void OnDestroy()
    {
        CancelInvoke("PlaySoundLoop");
    }

    private void OnEnable()
    {
        played = false;
        isPlayWhenAppearOnScreen = false;
        isLoopWhileCrossScreen = loopWhileCrossScreen;
    }
}
