/*
 * Fires two fan-shaped volleys from one spawn point on two countdowns. Every frame, it also moves
 * the boss HP bar to match the boss's height. All bullets come from the pool registered under
 * Big_Bomb_3.
 */
using UnityEngine;

public class Boss4AttackController : MonoBehaviour
{
	public GameObject fanShapeBulletSpawnPosition;

	private FastPool fanShapePool;
	private int fanShapePoolId = (int)FastPoolID.Big_Bomb_3;
	float TIME_RESTART = 2f;
	float TIME_RESTART2 = 3f;
	/// <summary>
	/// The three-bullet fan first fires after 2 s, the two-bullet fan after 3 s.
	/// </summary>
	float timeRes = 2f;
	float timeRes2 = 3f;

	private void Start(){
		fanShapePool = FastPoolManager.GetPool (fanShapePoolId);
	}

	void Update ()
	{
		if (!Game._isPause) {
			timeRes -= Time.deltaTime;
			if (timeRes <= 0f) {
				timeRes = TIME_RESTART;
				ShootFanShapeBullet ();
			}
			timeRes2 -= Time.deltaTime;
			if (timeRes2 <= 0f) {
				// This reloads with TIME_RESTART, so after its first 3 s the second fan repeats
				// every 2 s, 1 s out of step with the first.
				timeRes2 = TIME_RESTART;
				ShootFanShapeBullet2 ();
			}
		}
		// Runs even while paused. Local y maps linearly to a bar position: y = −0.247 gives −70
		// and y = 0.9 gives 30.
		if (GamePlayUIState.instance != null) {
				GamePlayUIState.instance.ChangeBossHPPosition (-70 + (100 * (((gameObject.transform.localPosition.y + 0.247f) / 1.147f)) ));
		}
	}

	private void ShootFanShapeBullet ()
	{
		GameObject fanShapeBullet = fanShapePool.FastInstantiate ();
		fanShapeBullet.transform.position = fanShapeBulletSpawnPosition.transform.position;
		// Directions (1, ±0.79) and (1, 0) point about 38° above +x, 38° below it, and straight
		// ahead.
		fanShapeBullet.GetComponent<Projectile> ().direction = new Vector3 (1f, 0.79f, 0f);
		GameObject fanShapeBullet2 = fanShapePool.FastInstantiate ();
		fanShapeBullet2.transform.position = fanShapeBulletSpawnPosition.transform.position;
		fanShapeBullet2.GetComponent<Projectile> ().direction = new Vector3 (1f, 0f, 0f);
		GameObject fanShapeBullet3 = fanShapePool.FastInstantiate ();
		fanShapeBullet3.transform.position = fanShapeBulletSpawnPosition.transform.position;
		fanShapeBullet3.GetComponent<Projectile> ().direction = new Vector3 (1f, -0.79f, 0f);
	}

	private void ShootFanShapeBullet2 ()
	{
		GameObject fanShapeBullet = fanShapePool.FastInstantiate ();
		fanShapeBullet.transform.position = fanShapeBulletSpawnPosition.transform.position;
		// This pair points about 22° above and below +x, between the rays of the first fan.
		fanShapeBullet.GetComponent<Projectile> ().direction = new Vector3 (1f, 0.4f, 0f);
		GameObject fanShapeBullet2 = fanShapePool.FastInstantiate ();
		fanShapeBullet2.transform.position = fanShapeBulletSpawnPosition.transform.position;
		fanShapeBullet2.GetComponent<Projectile> ().direction = new Vector3 (1f, -0.4f, 0f);
	}
}
