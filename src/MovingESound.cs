/*
 * Plays soundFile once, when the object comes within distanceToNoise on x ahead of the player and
 * the game is unpaused.
 */
using UnityEngine;

public class MovingESound : MonoBehaviour 
{
	public float projectileSpeed = 1f;
	GameObject gamePlayer;
	public string soundFile = "SE_ENEMY_017";
	public float distanceToNoise = 10;
	bool soundPlayed;
	float offset = 0f;
	float xtransform;



	// Use this for initialization
	void Start () {
		// The flag is cleared only here, so the sound plays once per component, not once per
		// re-enable.
		soundPlayed = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (!Game._isPause) 
		{
			offset += projectileSpeed * Time.deltaTime;
		}

		// This is a signed difference, so objects level with or behind the player also pass the
		// test.
		if ((gameObject.transform.position.x - PlayerController.instance.transform.position.x < distanceToNoise) && Game._isPause ==false && soundPlayed == false ) 
		{
			SoundManager.Instance.PlayGameplaySound(soundFile);
			soundPlayed = true;
		}

	}
}
