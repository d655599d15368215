/*
 * A pooled enemy that waits until the player comes within 12.5 units of its target, then flies in
 * a fixed straight line toward where the player was. Death returns it to its pool and updates the
 * kill and score-attack counters. OnEnable re-arms the attack for reuse.
 */
using UnityEngine;
using UnityEngine.Events;

public class DrillBird : Obstacles
{
	public GameObject target;
	public int bulletID;

	private FastPool enemyFastPool;
	bool attacked = false;
	float xAttack;
	float yAttack;


	private void Start ()
	{
		GetComponentInChildren<Health> ().OnDeath.AddListener (onDead);
		getChildRender ();
    }

	public void onDead(){
		enemyFastPool= FastPoolManager.GetPool (FastPoolID,null,true);
		enemyFastPool.FastDestroy (this.gameObject);
		GamePlayUIState.killEnemies++;
		// Shows text whenever the score is a multiple of 100, including 0.
		if (ScoreAttack._scoreAttack % 100 == 0 && PlayerController.isScoreAttack) {
			GamePlayUIState.instance.CreateText (ScoreAttack._scoreAttack);
		}
	}

	void Update(){
		if (attacked && !Game._isPause) {
			Vector3 pos = transform.position;
			pos.y += yAttack;
			pos.x += xAttack;
			transform.position = pos;
		}
		if (!attacked &!Game._isPause) {
			// Triggers once. The sound plays only if the bird is between 2 units behind and 6.5
			// units ahead of the player in x, but the attack starts either way.
			if ((PlayerController.instance.transform.position - target.transform.position).magnitude <= 12.5) {
				if (transform.position.x - (PlayerController.instance.gameObject.transform.position.x) <= 6.5f) {
					if (transform.position.x - (PlayerController.instance.gameObject.transform.position.x) >= -2f) {
						SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_016");
					}
				}
				attacked = true;
				// The tilt grows with the target's height: y = 2 gives 25°.
				target.transform.localEulerAngles = new Vector3 (0, 0, (target.transform.position.y * 15) - 5);
                // The step per frame is 1/75 of the offset at trigger time, so speed depends on
                // frame rate. An offset of (−7.5, −1.5) moves (−0.1, −0.02) per frame.
                xAttack = (PlayerController.instance.transform.position.x - target.transform.position.x) / 75;
                yAttack = (PlayerController.instance.transform.position.y - target.transform.position.y) / 75;
			}
		}

	}

	void OnEnable(){

		attacked = false;
	}
}
