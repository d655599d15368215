/*
 * Controls a mask enemy that blinks between two sprites every 1.25 seconds. When the player gets
 * within 5 units on x, it fixes itself 5 units ahead of the player and fires an eight-way burst of
 * pooled bullets every 2.5 seconds for 8 seconds. isAttack only moves forward from 0 to 1 to 2, so
 * the chase and shooting happen once per object. Health death and a Player trigger contact both
 * lead to OnDead. All timed logic in Update runs only in GameMode.PLAYING.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mask : MonoBehaviour {

	[SerializeField] private GameObject enable;
	[SerializeField] private GameObject disable;
	public Transform shotPos;

	CountDownTimer timer = new CountDownTimer();
	public int isAttack =0;//0: not, 1: attack, 2: done
	private Health health;
	private CountDownTimer attackTimer = new CountDownTimer();
	private CountDownTimer shotTimer = new CountDownTimer();
	/// <summary>
	/// Pool id for the burst bullets. The destruction effect uses pool 3 instead.
	/// </summary>
	private int bulletID = 40;
	// Use this for initialization
	void Start () {
		health = gameObject.GetComponent<Health> ();
		if (health != null) {
			health.OnDeath.AddListener (OnDead);
			// Counted on the death itself: a touch runs OnDead twice (once through this death).
			health.OnDeath.AddListener (delegate { GamePlayUIState.killEnemies++; });
		}
		// Matches BodyAnimation's 0.5 + 0.75 s, so each blink cycle starts as the previous one
		// ends.
		timer.Start (1.25f);
		StartCoroutine("BodyAnimation");
	}
	/// <summary>
	/// Spawns one effect from pool 3 at the mask's position with unit scale and plays the
	/// Destructible sound. Both are skipped if the pool is not found.
	/// </summary>
	public void SpawnDestructVfx (){
		FastPool destructVfx = FastPoolManager.GetPool(3, null, false);
		if (destructVfx != null) {
			GameObject destroyFX = destructVfx.FastInstantiate();
			destroyFX.transform.position = transform.position;
			destroyFX.transform.localScale = Vector3.one;

			SoundManager.Instance.PlayGameplaySound ("Destructible");
		}
	}

	/// <summary>
	/// Deals maxHealth damage so Health goes through its death path, then releases the parent's
	/// pooled group. The parent must carry an Obstacles component.
	/// </summary>
	public void OnDead (){
		if (health != null) {
			health.Damage (health.maxHealth);
		}
		transform.parent.GetComponent<Obstacles> ().DestroyPool ();

		if (ScoreAttack._scoreAttack % 100 == 0 && PlayerController.isScoreAttack) {
			GamePlayUIState.instance.CreateText (ScoreAttack._scoreAttack);
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other){
		if (other.tag.Equals ("Player")) {
			OnDead ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (Game.instance.mode == GameMode.PLAYING) {
			if (timer.isZero) {
				timer.Restart (1.25f);
				StartCoroutine ("BodyAnimation");
			}
			// Eight seconds after the attack begins, the state moves to 2, which ends both
			// shooting and following.
			if (attackTimer.isZero && isAttack == 1) {
				isAttack = 2;
			}
			if (shotTimer.isZero && isAttack == 1) {
				Attack ();
			}
			// True whenever the mask's x minus the player's x is below 5, including when the mask
			// is already behind the player.
			if ((-PlayerController.instance.transform.position.x + transform.position.x) < 5f && isAttack == 0) {
				isAttack = 1;
				// With 2.5 s between bursts and an 8 s window, bursts fall at about 2.5, 5 and 7.5
				// s.
				shotTimer.Start (2.5f);
				attackTimer.Start (8f);
			}
			if (isAttack == 1) {
				// Keeps the mask 5 units ahead of the player on x, at its own height, with z set
				// to 0.
				transform.position = new Vector3 (PlayerController.instance.transform.position.x + 5, transform.position.y, 0);
			}
		}
	}

	IEnumerator BodyAnimation(){
		enable.SetActive (false);
		disable.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		enable.SetActive (true);
		disable.SetActive (false);
		yield return new WaitForSeconds (0.75f);
	}

	private void Attack(){
		if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
			if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f) {
				SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_027");
			}
		}

		FastPool fastPool = FastPoolManager.GetPool (bulletID, null, true);
		GameObject meat0 = fastPool.FastInstantiate ();
		// Each bullet takes shotPos's world x and y but its local z.
		meat0.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat0.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody0 = meat0.GetComponent<Rigidbody2D>();
		// The eight bullets have speed 10 along each axis. The diagonal ones get 10 on both
		// components.
		rigidBody0.velocity = new Vector2(0,10f);

		GameObject meat1 = fastPool.FastInstantiate ();
		meat1.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat1.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody1 = meat1.GetComponent<Rigidbody2D>();
		rigidBody1.velocity = new Vector2(0,-10f);

		GameObject meat2 = fastPool.FastInstantiate ();
		meat2.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat2.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody2 = meat2.GetComponent<Rigidbody2D>();
		rigidBody2.velocity = new Vector2(10,0);

		GameObject meat3 = fastPool.FastInstantiate ();
		meat3.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat3.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody3 = meat3.GetComponent<Rigidbody2D>();
		rigidBody3.velocity = new Vector2(-10,0);

		GameObject meat4 = fastPool.FastInstantiate ();
		meat4.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat4.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody4 = meat4.GetComponent<Rigidbody2D>();
		rigidBody4.velocity = new Vector2(-10f,10f);

		GameObject meat5 = fastPool.FastInstantiate ();
		meat5.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat5.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody5 = meat5.GetComponent<Rigidbody2D>();
		rigidBody5.velocity = new Vector2(10f,10f);

		GameObject meat6 = fastPool.FastInstantiate ();
		meat6.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat6.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody6 = meat6.GetComponent<Rigidbody2D>();
		rigidBody6.velocity = new Vector2(-10f,-10f);

		GameObject meat7 = fastPool.FastInstantiate ();
		meat7.transform.localPosition = new Vector3(shotPos.position.x, shotPos.position.y, shotPos.localPosition.z) ;
		meat7.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody7 = meat7.GetComponent<Rigidbody2D>();
		rigidBody7.velocity = new Vector2(10f,-10f);

		shotTimer.Restart (2.5f);
	}
}
