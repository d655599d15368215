/*
 * Pulses the alpha of a SpriteRenderer or, when TextureNotSprite is set, a UITexture, keeping the
 * RGB captured in Start. A countdown alternates a rising phase, where alpha is fademax minus the
 * time left, and a falling phase, where alpha is fadestep plus the time left.
 */
using UnityEngine;

public class ButtonFadeInOutStandardSprite : MonoBehaviour
{
    protected float timeToFade;
    private bool isFade = false;
    public float fadestep = .25f;
    public float fademax = 1f;
    public float fadedouttime = 1f;
    public float fadeintime = 1f;
    public float fadelimit;
    public bool TextureNotSprite = false;
    /// <summary>
    /// Colour read once in Start; only its alpha is replaced each frame.
    /// </summary>
    private Color tempColor;

    [SerializeField]
    private float FADE_TIME = 1f;

	// Use this for initialization
	void Start ()
    {
        // The first rising phase lasts FADE_TIME; with the defaults alpha climbs from 0 to 1 over
        // one second.
        timeToFade = FADE_TIME;
        if (TextureNotSprite == false) { tempColor = gameObject.GetComponent<SpriteRenderer>().color; }
        if(TextureNotSprite == true) { tempColor = gameObject.GetComponent<UITexture>().color;}
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (TextureNotSprite == false)
        {
            timeToFade -= Time.deltaTime;

            if (isFade==true)
            {
                // With fadestep 0.25 and fadeintime 1, alpha falls from 1.25 toward 0.25.
                gameObject.GetComponent<SpriteRenderer>().color = new Color(tempColor.r, tempColor.g, tempColor.b, fadestep + timeToFade);

                if (timeToFade <= 0)
                {
                    isFade = !isFade;
                    // The falling phase ends by setting the length of the next rising phase, so
                    // fadedouttime times the rise and fadeintime times the fall.
                    timeToFade = fadedouttime;
                }
            }

            else
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(tempColor.r, tempColor.g, tempColor.b, fademax - timeToFade);

                if (timeToFade <= 0)
                {
                    isFade = !isFade;
                    timeToFade = fadeintime;
                }
            }
        }

        if (TextureNotSprite == true)
        {
            timeToFade -= Time.deltaTime;

            if (isFade == true)
            {
                gameObject.GetComponent<UITexture>().color = new Color(tempColor.r, tempColor.g, tempColor.b, fadestep + timeToFade);

                if (timeToFade <= 0)
                {
                    isFade = !isFade;
                    timeToFade = fadedouttime;
                }
            }

            else
            {
                gameObject.GetComponent<UITexture>().color = new Color(tempColor.r, tempColor.g, tempColor.b, fademax - timeToFade);

                if (timeToFade <= 0)
                {
                    isFade = !isFade;
                    timeToFade = fadeintime;
                }
            }
        }
    }
}
