/*
 * A pooled companion that follows the player for five seconds, then speeds off to the right and
 * returns itself to pool 36 after three more seconds. OnFastInstantiate resets the phase timers so
 * that a reused instance starts over. When a named boss object exists, Start, OnEnable and a check
 * two seconds later raise its Damage value to 100.
 */
using UnityEngine;
using System.Collections;

public class Tokuyama : MonoBehaviour, IFastPoolItem
{


    private float guardTime;            // how much time this can stay at PlaywerController

    private float yVelocity;

    private float despawnTimer;
    private bool boss = false;
    
    private Vector3 offset = new Vector3(1, 0, 0);
    private float moveDuration = 1.5f;
    private float guardDuration = 5;
    private float moveSpeed = 3;
    private float acceleration = 3;
    private float despawnTime = 3;
    private bool bossChanged = true;


	FastPool tokuyamaVfxPool { get {return FastPoolManager.GetPool(36);}}


	public void OnFastInstantiate()
	{
		guardTime = 0;
		despawnTimer= 0;
		moveSpeed = 3;
	}
	public void OnFastDestroy()
	{
		
	}

	void Start()
    {
        if (GameObject.Find("Area3_Boss") != null || GameObject.Find("Area4_Boss") != null || GameObject.Find("Area5_Boss") != null)
        {
            Debug.Log("found a boss Start");
            this.GetComponent<Damage>().value = 100;
            boss = true;
            bossChanged = false;
        }
    }

    void Update()
    {
        // bossChanged starts true, so this branch only runs after a boss check has cleared it, and
        // then only on the first frame that GameSparksDone is true.
        if(!bossChanged && this.GetComponent<Damage>().GameSparksDone)
        {
            Debug.Log("found a boss Update");
            this.GetComponent<Damage>().value = 100;
            bossChanged = true;

        }
        if (guardTime < guardDuration)
        {
            guardTime += Time.deltaTime;
            Vector3 playerPosition = PlayerController.instance.transform.position;
            // The x step blends by guardTime/1.5, so after 1.5 seconds x lands on the player's x
            // plus one each frame, while y follows with SmoothDamp.
            var targetPosition = playerPosition + offset;
            var newPosition = transform.position;


            //move 
            newPosition.x = Mathf.Lerp(newPosition.x, targetPosition.x, Mathf.InverseLerp(0, moveDuration, guardTime));

            //sway  : smoth - damp makes retract Y position.
            newPosition.y = Mathf.SmoothDamp(newPosition.y, targetPosition.y, ref yVelocity, 0.2f);

            transform.position = newPosition;
        }
        else
        {
            // Speed starts at 3 and gains 3 per second. By the end of the 3-second despawn window
            // it is 12, and the object has moved about 22.5 units.
            moveSpeed += acceleration* Time.deltaTime;

            transform.position += Vector3.right * moveSpeed * Time.deltaTime;

            despawnTimer += Time.deltaTime;

            if (despawnTimer >= despawnTime)
            {
				tokuyamaVfxPool.FastDestroy(gameObject);
            }
        }
	}

    void OnEnable()
    {
        if (GameObject.Find("Area3_Boss") != null || GameObject.Find("Area4_Boss") != null || GameObject.Find("Area5_Boss") != null)
        {
            this.GetComponent<Damage>().value = 100;
            boss = true;
            bossChanged = false;
            StartCoroutine(BossDamageTimer());
        }
    }

    IEnumerator BossDamageTimer()
    {
        yield return new WaitForSeconds(2f);

        if (GameObject.Find("Area3_Boss") != null || GameObject.Find("Area4_Boss") != null || GameObject.Find("Area5_Boss") != null)
        {
            this.GetComponent<Damage>().value = 100;
            boss = true;
            bossChanged = false;
        }
    }
}
