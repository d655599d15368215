/*
 * Runs a third boss's repeating attack cycle on a countdown: 3 s after enabling it fires lasers,
 * then dashes, then drops big bombs, and loops. Update only picks the next attack and arms the
 * timer. Each attack plays out in its own coroutine that opens by rocking the boss's tilt. The
 * public static flags expose the current phase to other classes, and the dash also writes shared
 * values on Boss. OnEnable rewinds the timer and flags so each activation starts the cycle again
 * from the laser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss3AttackController : MonoBehaviour
{
	/// <summary>
	/// When this is true, the next expiry starts the laser attack. It is true at load and after a
	/// bomb drop starts.
	/// </summary>
	public static bool isBigBomb = true;
	public static bool isLaser;
	/// <summary>
	/// True from the end of the dash's opening shake until 2 s after isReturnToRoot is set.
	/// </summary>
	public static bool isDashing;
	/// <summary>
	/// Turns true 5.8 s into the dash and stays true until a later expiry in Update clears it.
	/// </summary>
	public static bool isReturnToRoot;

	public GameObject BigBombIndicate;
	public GameObject Boss3Head;
	/// <summary>
	/// Laser emitters: each is shown for 0.5 s as a warning and then spawns one laser at its
	/// position.
	/// </summary>
	public List<GameObject> lightObjList = new List<GameObject>(); 

	private FastPool bigBombPool;
	private FastPool laserPool;
	/// <summary>
	/// Seconds left before Update starts the next attack; the first expiry, after 3 s, starts the
	/// laser.
	/// </summary>
	private float time = 3; //8.5s for dash, 7s for bigbomb, 7s for shooting laser 

	/// <summary>
	/// Both pools are cached here; the first attack that uses them starts only after the 3 s
	/// countdown.
	/// </summary>
	private void Start(){
		bigBombPool = FastPoolManager.GetPool ((int)FastPoolID.Big_Bomb_3);
		laserPool = FastPoolManager.GetPool ((int)FastPoolID.Laser);
	}

	private void Update() {
		// Only this countdown checks the pause flag. Coroutines already running keep waiting on
		// WaitForSeconds, which follows Time.timeScale.
		if (Game._isPause) {
			return;
		}
		time -= Time.deltaTime;
		// The branch order makes a fixed loop: isBigBomb leads to laser (7 s), isLaser leads to
		// dash (8.5 s), and neither leads to bombs (7 s), which sets isBigBomb again. Each time
		// roughly matches its attack's length, e.g. the dash coroutine runs 0.7 + 5.8 + 2 = 8.5 s.
		if (time <= 0) {
			if (isBigBomb) {
				time = 7;
				isBigBomb = false;
				isLaser = true;
				isDashing = false;
				isReturnToRoot = false;
				StartCoroutine (BossShootLaser ());
			} else if (isLaser) {
				time = 8.5f;
				// isDashing and isReturnToRoot are left alone here because the dash coroutine
				// raises and clears them itself.
				isBigBomb = false;
				isLaser = false;
				StartCoroutine (BossDashToPlayer ());
			} else {
				time = 7;
				isBigBomb = true;
				isLaser = false;
				isDashing = false;
				isReturnToRoot = false;
				StartCoroutine (Boss3Shake ());
			}
		}
	}

	/// <summary>
	/// Toggles the head between half and full opacity every 0.2 s, 24 steps in all. It lasts 4.8 s,
	/// ends fully opaque, and runs alongside the dash.
	/// </summary>
	private IEnumerator Boss3HeadBlinking(){
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);
		yield return new WaitForSeconds (0.2f);
		Boss3Head.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// Bomb attack: rocks ±10° for about 0.7 s, flashes the indicator three times, pauses 0.3 s,
	/// then spawns three pooled bombs that fall from the indicator.
	/// </summary>
	private IEnumerator Boss3Shake () {
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.06f);
		// Three red flashes, 0.06 s apart, mark where the bombs will appear.
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 255);
		yield return new WaitForSeconds (0.06f);
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 0);
		yield return new WaitForSeconds (0.06f);
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 255);
		yield return new WaitForSeconds (0.06f);
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 0);
		yield return new WaitForSeconds (0.06f);
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 255);
		yield return new WaitForSeconds (0.06f);
		BigBombIndicate.GetComponent<SpriteRenderer> ().color = new Color (255, 0, 0, 0);
		yield return new WaitForSeconds (0.3f);
		// Each bomb is parented to the indicator but placed by world position. The offsets from
		// the indicator are (+0.3, −0.4), (+0.6, −0.9) and (0, −0.9).
		GameObject bigBomb = bigBombPool.FastInstantiate ();
		Vector3 bigBombPosition = BigBombIndicate.transform.position;
		bigBomb.transform.SetParent (BigBombIndicate.transform);
		bigBombPosition.x += 0.3f;
		bigBombPosition.y -= 0.4f;
		bigBomb.transform.position = bigBombPosition;

		GameObject bigBomb2 = bigBombPool.FastInstantiate ();
		Vector3 bigBomb2Position = BigBombIndicate.transform.position;
		bigBomb2.transform.SetParent (BigBombIndicate.transform);
		bigBomb2Position.x += 0.6f;
		bigBomb2Position.y -= 0.9f;
		bigBomb2.transform.position = bigBomb2Position;
	
		GameObject bigBomb3 = bigBombPool.FastInstantiate ();
		Vector3 bigBomb3Position = BigBombIndicate.transform.position;
		bigBomb3.transform.SetParent (BigBombIndicate.transform);
		bigBomb3Position.x += 0;
		bigBomb3Position.y -= 0.9f;
		bigBomb3.transform.position = bigBomb3Position;

		// 40 steps of 0.2 drop every bomb 8 units in at least 0.6 s. Positions are rewritten from
		// the cached vectors each step, so the bombs follow a fixed world path even if the
		// indicator moves.
		for (int i = 40; i > 0; i--) { 
			yield return new WaitForSeconds (0.015f);
			bigBombPosition.y -= 0.2f;
			bigBomb2Position.y -= 0.2f;
			bigBomb3Position.y -= 0.2f;
			bigBomb.transform.position = bigBombPosition;
			bigBomb2.transform.position = bigBomb2Position;
			bigBomb3.transform.position = bigBomb3Position;
		}
	}

	/// <summary>
	/// Spawns three unparented bombs at once, at indicator x +1, +2 and −1, at the indicator's
	/// height.
	/// </summary>
	private void DropBigBomb(){
		GameObject bigBomb1 = bigBombPool.FastInstantiate ();
		GameObject bigBomb2 = bigBombPool.FastInstantiate ();
		GameObject bigBomb3 = bigBombPool.FastInstantiate ();
		Vector3 newPosition = BigBombIndicate.transform.position;
		newPosition.x += 1;
		Vector3 newPosition2 = BigBombIndicate.transform.position;
		newPosition2.x += 2;
		Vector3 newPosition3 = BigBombIndicate.transform.position;
		newPosition3.x -= 1;
		bigBomb1.transform.position = newPosition;
		bigBomb2.transform.position = newPosition2;
		bigBomb3.transform.position = newPosition3;
	}

	/// <summary>
	/// Dash attack: rocks for 0.7 s, raises isDashing, waits 5.8 s, raises isReturnToRoot, and
	/// clears isDashing 2 s later. This fills the 8.5 s that Update allots.
	/// </summary>
	private IEnumerator BossDashToPlayer(){
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.14f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		// Seeds the shared dash distance with 5.8 before isDashing is raised.
		Boss.boss3DistanceWhenDash = 5.8f;
		isDashing = true;
		StartCoroutine (Boss3HeadBlinking ());
		yield return new WaitForSeconds (5.8f);
		// Distance covered out of 5.8, divided by 100. If boss3DistanceWhenDash is still 5.8 this
		// is 0; if it has dropped to 1.8 it is 0.04.
		Boss.boss3PercentWhenReturnTheRoot = (5.8f - Boss.boss3DistanceWhenDash) / 100;
		isReturnToRoot = true;
		yield return new WaitForSeconds (2);
		isDashing = false;
	}

	/// <summary>
	/// Laser attack: rocks for about 0.63 s, shows every light for 0.5 s, hides the lights, then
	/// fires.
	/// </summary>
	private IEnumerator BossShootLaser(){
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, -10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 10);
		yield return new WaitForSeconds (0.07f);
		this.gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
		for (int i = 0; i< lightObjList.Count; i++) {
			lightObjList [i].SetActive (true);
		}
		yield return new WaitForSeconds (0.5f);
		for (int i = 0; i< lightObjList.Count; i++) {
			lightObjList [i].SetActive (false);
		}
		ShootLaser ();
	}

	/// <summary>
	/// Spawns one laser per light, placed at that light, with speed 20 and direction (−0.5, 0, 0)
	/// along −x.
	/// </summary>
	private void ShootLaser(){
		for (int i = 0; i < lightObjList.Count; i++) {
			GameObject laser1 = laserPool.FastInstantiate ();
			laser1.transform.position = lightObjList [i].transform.position;
			laser1.GetComponent<Projectile> ().speed = 20;
			laser1.GetComponent<Projectile> ().direction = new Vector3 (-0.5f, 0, 0);
		}
	}

	/// <summary>
	/// The static flags outlive this object, so they are reset on every enable. Without this, a
	/// re-enabled boss would resume the old phase and timer.
	/// </summary>
	private void OnEnable() {
		Debug.Log ("Boss3 Enabled");
		time = 3; //8.5s for dash, 7s for bigbomb, 7s for shooting laser 
		isBigBomb = true;
		isLaser = false;
		isDashing = false;
		isReturnToRoot =false;
	}
}
