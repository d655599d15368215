/*
 * Cycles a sprite renderer through listDrillBirdFly, one frame every 0.15 s.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrillBirdFlyAnims : MonoBehaviour
{
    public SpriteRenderer thisSpriteRenderer;
    public List<Sprite> listDrillBirdFly;

    private int spriteIndex;

    private CountDownTimer timer = new CountDownTimer();

    void Start ()
    {
        timer.Start(0.15f);
    }
	
	void Update ()
    {
        if(timer.isZero)
        {
            // Wraps after the last sprite: with four sprites the index runs 0, 1, 2, 3, 0.
            if(spriteIndex == listDrillBirdFly.Count - 1)
            {
                spriteIndex = 0;
            }
            else
            {
                spriteIndex++;
            }

            thisSpriteRenderer.sprite = listDrillBirdFly[spriteIndex];
            timer.Restart(0.15f);
        }
	}
}
