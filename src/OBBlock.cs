/*
 * Swaps a block's sprite to a random one every second and destroys its parent object when its
 * Health dies.
 */
using UnityEngine;
using System.Collections;

public class OBBlock : MonoBehaviour {
	[SerializeField] private Sprite[] sprites;
	[SerializeField] private SpriteRenderer spriteRedender;

	CountDownTimer timer = new CountDownTimer();
	// Use this for initialization
	void Start () {
		timer.Start (1f);
		GetComponent<Health> ().OnDeath.AddListener (OnDead);
	}
	
	// Update is called once per frame
	void Update () {
		if (timer.isZero) {
			timer.Restart (1f);
			// The int overload of Random.Range excludes the upper bound, so only indices 0 to 4
			// are picked. sprites needs at least five entries.
			spriteRedender.sprite = sprites[Random.Range(0,5)];
		}
	}

	IEnumerator IEChangeSprite(){
		yield return new WaitForSeconds (0.5f);
		spriteRedender.sprite = sprites[Random.Range(0,5)];
	}

	private void OnDead (){
		Destroy (transform.parent.gameObject);
	}
}
