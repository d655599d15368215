/*
 * A wind gust that pushes the player down. When the obstacle's x minus the player's x is at most
 * 1, which also holds once the player is past it, it plays its particles and moves the player down
 * 6 units per second until y is at or below 0.3. It then waits 3 s before it can trigger again.
 * isBlowUp marks the push and isDone marks the wait.
 */
using UnityEngine;

public class WindObstacleDown : Obstacles
{
    private bool isBlowUp;
    private bool isDone;
    private float resetTime = 3f;
    
    // Update is called once per frame
    void Update () {
		if(!Game._isPause){
            if(isDone && isBlowUp == false)
            {
                resetTime -= Time.deltaTime;
                if(resetTime < 0)
                {
                    isBlowUp = false;
                    isDone = false;
                    resetTime = 3f;
                }
            }

	        // For example, with the obstacle at x 10 and the player at 9.2 the gap is 0.8, so the
	        // gust triggers.
	        if (-PlayerController.instance.gameObject.transform.position.x + transform.position.x <= 1f && !isBlowUp && !isDone)
	        {
	            gameObject.GetComponent<ParticleSystem>().Play();
	            isBlowUp = true;
	            isDone = false;
	        }

	        if (isBlowUp && !isDone)
	        {
                Vector3 posPlayer = PlayerController.instance.gameObject.transform.position;
                posPlayer.y -= Time.deltaTime * 6;
                PlayerController.instance.gameObject.transform.position = posPlayer;
	            if (PlayerController.instance.gameObject.transform.position.y <= 0.3f)
	            {
	                isBlowUp = false;
	                isDone = true;
                }

            }
        }
	}
}
