/*
 * Plays a gameplay sound once as this object nears the player.
 */
using UnityEngine;


public class VacuraSound : MonoBehaviour {
	private GameObject gamePlayer;
	private bool soundPlayed;
	private float offset;

	void Start () {
		soundPlayed = false;
	}

	void Update ()
	{
		if(!Game._isPause)
        offset -= 1 * Time.deltaTime;
		// offset shrinks by one per unpaused second, which narrows the trigger distance: after 2
		// seconds the sound plays at 6.5 units instead of 8.5.
		if (this.gameObject.transform.position.x - (offset) - PlayerController.instance.transform.position.x < 8.5f && !Game._isPause && !soundPlayed) {
			SoundManager.Instance.PlayGameplaySound("SE_ENEMY_018");
			soundPlayed = true;
			Debug.Log ("Played Sound At: " + (this.gameObject.transform.position.x - PlayerController.instance.transform.position.x));
		}

	}
}
