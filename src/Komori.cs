/*
 * Moves a flying enemy left while bobbing it above its starting height. Once the player comes
 * within 12.5 units, it locks a straight dive toward where the player was at that moment. Each
 * frame, the dive moves one 150th of that captured gap and is not scaled by time, so dive speed
 * follows frame rate. OnEnable clears attacked so a reused object bobs again.
 */
using UnityEngine;

public class Komori : Obstacles {
	public GameObject target;
	public float amplitude = 1;
	public float speed = 3;

	private FastPool enemyFastPool;
	private bool attacked = false;
	private float yOrigin;
	private float xAttack;
	private float yAttack;

	public int bulletID;
	private float time;
	// Use this for initialization
	void Start () {
		yOrigin = this.transform.position.y;
		GetComponentInChildren<Health>().OnDeath.AddListener(onDead);
		getChildRender ();
	}
	
	public void onDead() {
		enemyFastPool = FastPoolManager.GetPool (FastPoolID, null, true);
		enemyFastPool.FastDestroy (gameObject);
		GamePlayUIState.killEnemies++;
		if (ScoreAttack._scoreAttack%100 == 0 && PlayerController.isScoreAttack) {
			GamePlayUIState.instance.CreateText (ScoreAttack._scoreAttack);
		}
	}
	// Update is called once per frame
	void Update () {
		if (!attacked  && !Game._isPause) {
			time = time + Time.deltaTime;
			// PingPong keeps phase in [0, 1], so Sin(PI*phase) rises from 0 to 1 and back. This
			// keeps y between 0 and amplitude above yOrigin.
			float phase = Mathf.PingPong (time, 1);
			float y = Mathf.Sin (Mathf.PI*phase) * amplitude;

			Vector3 pos = transform.position;
			pos.y = yOrigin + y;
			pos.x -= (speed * Time.deltaTime);
			transform.position = pos;
		}
		if (attacked  && !Game._isPause) {
			Vector3 pos = transform.position;
			pos.y += yAttack;
			pos.x += xAttack;
			transform.position = pos;
		}
		if (!attacked && !Game._isPause) {
			if ((PlayerController.instance.transform.position - transform.position).magnitude <= 12.5f) {
				attacked = true;
				// For example, a gap of (-9, -3) gives a per-frame step of (-0.06, -0.02),
				// reaching the old player spot after 150 frames.
				xAttack = (PlayerController.instance.transform.position.x - transform.position.x) / 150;
				yAttack = (PlayerController.instance.transform.position.y - transform.position.y) / 150;

				if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
					if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f) {
						SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_008");
					}
				}
			}
		}
	}
	/// <summary>
	/// Enters the dive without recomputing xAttack and yAttack, so it uses whatever step values
	/// they already hold (0 before the first dive).
	/// </summary>
	public void Attack(){
		attacked = true;

	}
	public void OnEnable() {
		attacked = false;
	}
}
