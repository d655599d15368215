/*
 * Drives a lantern obstacle that flashes a light and then fires a ring of eight pooled lasers. It
 * fires once as soon as it starts, then again each time a 7-second countdown runs out while the
 * player is close. Start fetches laser pool 33. Update ticks timeToFire down every frame. It
 * starts MultiLaserShot only when the lamp is active in the hierarchy, the game is not paused and
 * the player is in range. The countdown resets to 7 only when a volley begins, so a player who
 * arrives late is fired on at once.
 */
using UnityEngine;
using System.Collections;

public class FlyingLanter : Obstacles {

	//Attack
	private FastPool laserPool;
	public GameObject lightObj;
	private bool attacked = false;

	/// <summary>
	/// Seconds until the next volley may start. It can go below zero and stays there until the
	/// player is in range.
	/// </summary>
	private float timeToFire = 7f;
	public GameObject theLamp;

	public float distanceToStart = 7.5f;

	// Use this for initialization
	void Start () {
		laserPool = FastPoolManager.GetPool (33, null, false);
		getChildRender ();
		StartCoroutine(MultiLaserShot());
	}
	
	// Update is called once per frame
	void Update () {
		timeToFire -= Time.deltaTime;

		if (timeToFire < 0 && theLamp.activeInHierarchy) {
			// The x gap on either side of the player must be below distanceToStart.
			if (Mathf.Abs(gameObject.transform.position.x - PlayerController.instance.transform.position.x) < distanceToStart && !Game._isPause) {
				timeToFire = 7f;
				StartCoroutine (MultiLaserShot ());
			}
		}
	}

	/// <summary>
	/// Plays the enemy sound only when the lantern's x minus the player's x lies in [-2, 6.5]. For
	/// example, a lantern at 10 and a player at 5 gives 5, so the sound plays. It then shows the
	/// light for 0.5 s before spawning.
	/// </summary>
	IEnumerator MultiLaserShot()
	{
		if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
			if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f) {
				SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_012");
			}
		}
		attacked = true;
		lightObj.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		lightObj.SetActive(false);

		// Each pooled laser starts at the light's position with speed 20. The eight directions
		// cover left, right, down, up and the four diagonals, and each diagonal is built as (±0.5,
		// ±0.5).
		GameObject laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(-0.5f,0,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(0.5f,0,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(0,-0.5f,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(0,0.5f,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(-0.5f,-0.5f,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(-0.5f,0.5f,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(0.5f,-0.5f,0);
		laser = laserPool.FastInstantiate();
		laser.transform.position = lightObj.transform.position;
		laser.GetComponent<Projectile>().speed = 20f;
		laser.GetComponent<Projectile>().direction = new Vector3(0.5f,0.5f,0);
	}
}
