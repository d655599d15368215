/*
 * Animates a beaked enemy through three body and beak frames every 0.6 seconds. The first time the
 * nail's x minus the player's x is below 5 at the second frame, it launches the children of
 * attackBeak as physics projectiles. After that single attack, attack stays true, so
 * DisableBeakAfterAttack hides every beak frame at each step and only the body keeps cycling.
 */
using UnityEngine;
using System.Collections;

public class Nail : MonoBehaviour {
	[SerializeField] private GameObject body0;
	[SerializeField] private GameObject body1;
	[SerializeField] private GameObject body2;
	[SerializeField] private GameObject beak0;
	[SerializeField] private GameObject beak1;
	[SerializeField] private GameObject beak2;
	[SerializeField] private GameObject attackBeak;
	private bool attack;
	CountDownTimer timer = new CountDownTimer();

	// Use this for initialization
	void Start () {
		attack = false;
		// 0.6 s equals the three 0.2 s waits in BodyAnimation, so each cycle starts as the last
		// one finishes.
		timer.Start (0.6f);
		StartCoroutine("BodyAnimation");
	}

	// Update is called once per frame
	void Update () {
		if (timer.isZero) {
			timer.Restart (0.6f);
			StartCoroutine("BodyAnimation");
		}
	}

	IEnumerator BodyAnimation(){
		body0.SetActive (true);
		body1.SetActive (false);
		body2.SetActive (false);
		beak0.SetActive (true);
		beak1.SetActive (false);
		beak2.SetActive (false);
		DisableBeakAfterAttack ();
		yield return new WaitForSeconds (0.2f);
		body0.SetActive (false);
		body1.SetActive (true);
		body2.SetActive (false);
		beak0.SetActive (false);
		beak1.SetActive (true);
		beak2.SetActive (false);
		if (!attack) {
			if (gameObject.transform.position.x-PlayerController.instance.transform.position.x <5) {
				if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
					if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f) {
						SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_025");
					}
				}

				attack = true;
				attackBeak.SetActive (true);
				int i = 0;
				// Children are handled in hierarchy order. The first goes up-left at (-10, 5), the
				// second straight left and the third down-left at (-10, -5). Any further child
				// keeps the default (-10, 0).
				foreach (Transform child in attackBeak.transform) {
					child.GetComponent<PolygonCollider2D> ().enabled = true;
					Rigidbody2D childRigid = child.GetComponent<Rigidbody2D> ();
					// Low gravity and unit mass let the beak pieces sink slowly as they fly.
					childRigid.gravityScale = 0.1f;
					childRigid.mass = 1;
					Vector2 dir = new Vector2 (-10f, 0f);
					if (i == 0) {
						dir = new Vector2 (-10f, 5f);
					}
					if (i == 1) {
						dir = new Vector2 (-10f, 0f);
					}
					if (i == 2) {
						dir = new Vector2 (-10f, -5);
					}
					childRigid.velocity = dir;
					i++;
				}
			}
		}
		DisableBeakAfterAttack ();
		yield return new WaitForSeconds (0.2f);//animation
		body0.SetActive (false);
		body1.SetActive (false);
		body2.SetActive (true);
		beak0.SetActive (false);
		beak1.SetActive (false);
		beak2.SetActive (true);
		DisableBeakAfterAttack ();
		yield return new WaitForSeconds (0.2f);
	}
	/// <summary>
	/// After the attack, hides all three beak frames. It runs after each frame switch so they stay
	/// hidden.
	/// </summary>
	private void DisableBeakAfterAttack(){
		if (attack) {
			beak0.SetActive (false);
			beak1.SetActive (false);
			beak2.SetActive (false);
		}
	}
}
