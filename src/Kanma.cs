/*
 * Runs an obstacle that throws three pooled projectiles in a fan each time its bullet timer
 * reaches zero, first reviving its target if the target is hidden. The first throw comes 1 second
 * after Start, and later throws come every 1.5 seconds. When the target's Health dies, onDead
 * returns this object to the pool named by FastPoolID and counts a kill.
 */
using UnityEngine;

public class Kanma : Obstacles {
	public GameObject target;
	private FastPool enemyFastPool;
	public int bulletID;
	CountDownTimer _timerBullet = new CountDownTimer();
	private bool soundPlayed = false;

	// Use this for initialization
	void Start () {
		_timerBullet.Start (1f);
		target.GetComponent<Health>().OnDeath.AddListener(onDead);
		getChildRender ();
	}
	public void onDead() {
		enemyFastPool = FastPoolManager.GetPool (FastPoolID, null, true);
		enemyFastPool.FastDestroy (gameObject);
		GamePlayUIState.killEnemies++;
		// In score attack mode, a score text appears only when the score is an exact multiple of
		// 100: 300 shows one, 350 does not.
		if (ScoreAttack._scoreAttack%100 == 0 && PlayerController.isScoreAttack) {
			GamePlayUIState.instance.CreateText (ScoreAttack._scoreAttack);
		}
	}
	// Update is called once per frame
	void Update () {
		if (_timerBullet.isZero &&!Game._isPause) {
			Attack ();
		}		
	}
	public void Attack(){
		// A hidden target is switched back on with full health so it can be hit again.
		if (!target.activeSelf) {
			target.SetActive (true);
			target.GetComponent<Health> ().currentHealth = target.GetComponent<Health> ().maxHealth;
		}

		if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
			// The sound plays at most once per object, because soundPlayed is only ever set to
			// true. It also requires the player to be inside the [-2, 6.5] x window.
			if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f && !soundPlayed) {
				SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_004");
				soundPlayed = true;
				Debug.Log ("Kanma Played Sound" + gameObject.name);
			}
		}

		FastPool fastPool = FastPoolManager.GetPool (bulletID, null, true);

		// Projectiles spawn 0.4 left of centre, at centre and 0.4 right, one unit further in z.
		// Their velocities are (7,10), (-7,10) and (0,10).
		GameObject meat0 = fastPool.FastInstantiate ();
		meat0.transform.localPosition = new Vector3(transform.localPosition.x-0.4f, transform.localPosition.y, transform.localPosition.z+1f);
		meat0.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody0 = meat0.GetComponent<Rigidbody2D>();
		rigidBody0.velocity = new Vector2(7f,10f);

		GameObject meat1 = fastPool.FastInstantiate ();
		meat1.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z+1f);
		meat1.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody1 = meat1.GetComponent<Rigidbody2D>();
		rigidBody1.velocity = new Vector2(-7f,10f);

		GameObject meat2 = fastPool.FastInstantiate ();
		meat2.transform.localPosition = new Vector3(transform.localPosition.x+0.4f, transform.localPosition.y, transform.localPosition.z+1f);
		meat2.transform.localScale = Vector3.one;
		Rigidbody2D rigidBody2 = meat2.GetComponent<Rigidbody2D>();
		rigidBody2.velocity = new Vector2(0f,10f);
		// Restart schedules the next throw 1.5 s out. The 1 s from Start applies only to the first
		// throw.
		_timerBullet.Restart (1.5f);
	}
}
