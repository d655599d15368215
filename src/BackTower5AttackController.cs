/*
 * Fires volleys from one tower of the fifth boss. While that boss is in its back phase, it counts
 * down a random 3 to 5 second timer. When the timer runs out it starts a coroutine that lights a
 * warning object for half a second, then fires three projectiles from laserPosition. It takes them
 * from the laser pool, or from the bullet pool if isUseBullet is set. Hits and death are forwarded
 * to Boss5Controller, and they only flash or destroy the tower during the back phase.
 */
using UnityEngine;
using System.Collections;

public class BackTower5AttackController : MonoBehaviour {
	
	public GameObject lightObj;
	public Transform laserPosition;
	public bool isUseBullet = false;
	/// <summary>
	/// Start overwrites this, so the first volley also waits 3 to 5 seconds.
	/// </summary>
	float timeToAttack = -10f;
	FastPool laserPool;
	FastPool bulletPool;

	// Use this for initialization
	void Start () {
		laserPool= FastPoolManager.GetPool(33);
		bulletPool= FastPoolManager.GetPool(66);
		timeToAttack = Random.Range(3f,5f);
	}
	
	// Update is called once per frame
	void Update () {

		// The timer only runs when unpaused, the game has started and the boss is in its back
		// phase. Outside those, the countdown holds its value.
		if (Game._isPause == false && GamePlayUIState.isStartGame == true && Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.BackPhase) {
			timeToAttack -= Time.deltaTime;

			if(timeToAttack <= 0)
			{
				timeToAttack = Random.Range(3f,5f);
				if(isUseBullet == false)
					StartCoroutine(BackTowerAttack(10f,laserPool));
				else
					StartCoroutine(BackTowerAttack(10f,bulletPool));
			}
		}
	}

	public IEnumerator BackTowerAttack(float speed , FastPool fastPool)
	{
		lightObj.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		lightObj.SetActive(false);
		// Any exception from the pool or from a missing Projectile is swallowed. That can leave a
		// volley with fewer than three shots.
		try{
			GameObject laser = fastPool.FastInstantiate();
			laser.transform.position = laserPosition.position;
			laser.GetComponent<Projectile>().speed = speed;
			// The three shots share an x of -0.5 and spread by y 0, +0.25 and -0.25, giving one
			// straight shot and two diagonal ones.
			laser.GetComponent<Projectile>().direction = new Vector3(-0.5f,0,0); 
		
			GameObject laser1 = fastPool.FastInstantiate();
			laser1.transform.position = laserPosition.position;
			laser1.GetComponent<Projectile>().speed = speed;
			laser1.GetComponent<Projectile>().direction = new Vector3(-0.5f,0.25f,0); 
		
			GameObject laser2 = fastPool.FastInstantiate();
			laser2.transform.position = laserPosition.position;
			laser2.GetComponent<Projectile>().speed = speed;
			laser2.GetComponent<Projectile>().direction = new Vector3(-0.5f,-0.25f,0); 
		}catch{}
	}

	public void OnDame()
	{
		// Boss health is refreshed on every hit, whatever the phase. Only the red flash depends on
		// the back phase.
		Boss5Controller.instance.UpdateCurrentHealth();

		if (Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.BackPhase) {
			StartCoroutine(OnDameCoroutine());
		}
	}
	
	IEnumerator OnDameCoroutine()
	{
		this.GetComponent<SpriteRenderer>().color = new Color (255f,0,0,255f);
		yield return new WaitForSeconds(0.1f);
		this.GetComponent<SpriteRenderer>().color = new Color (255f,255f,255f,255f);
	}

	public void OnDead()
	{
		if (Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.BackPhase) {

			// Boss5Controller counts towers destroyed during the back phase. Outside that phase a
			// dead tower stays active and is not counted.
			Boss5Controller.instance.numberOfTowerDestroyed++;
			this.gameObject.SetActive(false);
		}
	}


}
