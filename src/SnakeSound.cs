/*
 * Plays a gameplay sound once as this object nears the player.
 */
using UnityEngine;


public class SnakeSound : MonoBehaviour {
	private GameObject gamePlayer;
	private bool soundPlayed;
	private float offset;

	void Start () {
		soundPlayed = false;
	}

	void Update ()
	{
		if(!Game._isPause)
        offset += 1 * Time.deltaTime;
		// offset grows by one per unpaused second, which widens the trigger distance: after 2
		// seconds the sound plays at 12 units instead of 10.
		if (this.gameObject.transform.position.x - (offset) - PlayerController.instance.transform.position.x < 10 && !Game._isPause && !soundPlayed) {
			SoundManager.Instance.PlayGameplaySound("SE_ENEMY_021");
			soundPlayed = true;
			Debug.Log ("Played Sound At: " + (this.gameObject.transform.position.x - PlayerController.instance.transform.position.x));
		}

	}
}
