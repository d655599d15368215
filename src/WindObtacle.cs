/*
 * A wind gust that pushes the player up. When the obstacle's x minus the player's x is at most 1,
 * it plays its particles and moves the player up 8 units per second until y reaches 3.3. It then
 * waits 2 s before it can trigger again. isBlowUp marks the push and isDone marks the wait.
 */
using UnityEngine;

public class WindObtacle : Obstacles
{

    private bool isBlowUp;
    private bool isDone;
    private float resetTime = 2f;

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
                    resetTime = 2f;
                }
            }

	        if (-PlayerController.instance.gameObject.transform.position.x + transform.position.x <= 1f && !isBlowUp && !isDone)
	        {
	            gameObject.GetComponent<ParticleSystem>().Play();
	            isBlowUp = true;
	            isDone = false;
	        }

	        if (isBlowUp && !isDone)
	        {
                Vector3 posPlayer = PlayerController.instance.gameObject.transform.position;
                // At 8 units per second, lifting the player from y 0 to 3.3 takes about 0.41 s.
                posPlayer.y += Time.deltaTime * 8;
				PlayerController.instance.gameObject.transform.position = posPlayer;
                if (PlayerController.instance.gameObject.transform.position.y >= 3.3f)
	            {
	                isBlowUp = false;
	                isDone = true;
                }

            }
		}

    }
}
