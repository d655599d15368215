/*
 * Pulses a UISprite's alpha by flipping between rising and falling phases every FADE_TIME seconds.
 * With FADE_TIME 0.5, the rising phase goes from 0.5 to 1 and the falling phase from 0.75 to 0.25,
 * since the falling branch adds 0.25.
 */
using UnityEngine;

public class ButtonFadeInFadeOut : MonoBehaviour
{
    protected float timeToFade;
    private bool isFade = false;

    [SerializeField]
    private float FADE_TIME = 0.5f;

	// Use this for initialization
	void Start ()
    {
        timeToFade = FADE_TIME;
	}
	
	// Update is called once per frame
	void Update ()
    {
        timeToFade -= Time.deltaTime;

        if (isFade==true)
        {
            gameObject.GetComponent<UISprite>().alpha = 0.25f + timeToFade;

            if (timeToFade <= 0)
            {
                isFade = !isFade;
                timeToFade = FADE_TIME;
            }
        }

        else
        {
            gameObject.GetComponent<UISprite>().alpha = 1.0f - timeToFade;

            if (timeToFade <= 0)
            {
                isFade = !isFade;
                timeToFade = FADE_TIME;
            }
        }
    }
}
