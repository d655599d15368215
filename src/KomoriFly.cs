/*
 * Swaps the sprite between flySprite and downSprite every half second of unpaused play, giving a
 * two-frame flapping animation timed by a CountDownTimer.
 */
using UnityEngine;

public class KomoriFly : MonoBehaviour
{
    public Sprite flySprite;
    public Sprite downSprite;
    public SpriteRenderer _spriteRedender;

    private float time;
    private CountDownTimer timer = new CountDownTimer();

    // Start is called before the first frame update
    void Start()
    {
        _spriteRedender.sprite = flySprite;
        timer.Start(0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Game._isPause)
        {
            time += Time.deltaTime;

            // At most one swap happens per elapsed interval, after which the timer is rearmed for
            // another half second.
            if (timer.isZero)
            {
                if (_spriteRedender.sprite == flySprite)
                {
                    _spriteRedender.sprite = downSprite;
                }
                else
                {
                    _spriteRedender.sprite = flySprite;
                }

                timer.Restart(0.50f);
            }
        }
    }
}
