/*
 * Attack state for the mole. When the player is within startDistance on x and the game is not
 * paused, it plays a three-sprite animation and then throws the mole's Rigidbody2D up and to the
 * left at a random velocity. played limits this to once per enable, and OnEnable resets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoguraAttack : MonoBehaviour, IState {
	public Mogura mogura;
	public Sprite oneSprite;
	public Sprite twoSprite;
	public Sprite threeSprite;
	public SpriteRenderer spriteRedender;
	private bool played;
	private bool isAttack;
	public float startDistance = 6.5f;

	// Update is called once per frame
	void Update () {
		// The test is this object's x minus the player's x below startDistance, so it also holds
		// once the player has passed the mole.
		if (gameObject.transform.position.x-PlayerController.instance.transform.position.x < startDistance && !Game._isPause && !played) {
			StartCoroutine ("AttackAnimation");
			SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_010");
			played = true;
		}
	}

	public void OnEnter(Dictionary<string, object> parameters)
	{
	}

	IEnumerator AttackAnimation(){
		spriteRedender.sprite = oneSprite;
		// The first sprite shows for exactly one frame before the second.
		yield return null;
		spriteRedender.sprite = twoSprite;
		yield return new WaitForSeconds (0.1f);
		spriteRedender.sprite = threeSprite;
		moguraRigid = mogura.gameObject.GetComponent<Rigidbody2D>();
		// The int overload of Random.Range excludes the maximum, so x is -8, -7 or -6 and y is 4
		// or 5.
		moguraRigid.velocity = new Vector2 (Random.Range (-8, -5), Random.Range (4, 6));
	}
	Rigidbody2D moguraRigid;

	public void OnExit()
	{
	}

	private void OnEnable() {
		played = false;
	}
}
