/*
 * Heals the player every 5 seconds by 9 plus the meta regen level, so level 3 heals 12. The timer
 * check is skipped while the game is paused, and each heal also plays the regen effect.
 */
using UnityEngine;

public class HealthRegen : MonoBehaviour
{
    private float healthValue;

    public PlayerController player;

    private CountDownTimer _timer = new CountDownTimer();
    private float timeToRegen = 5;

    void Start () {
        _timer.Start(timeToRegen);
        healthValue = 9 + PlayerData.metaOptions.healthRegen;


    }
	
	// Update is called once per frame
	void Update () {
		if (!Game._isPause)
        {
            if (_timer.isZero)
            {
                _timer.Restart(timeToRegen);
                player.health.Heal(healthValue);
                player.PlayRegenEffect();
                Debug.Log("The Health Regen Effect on GS is: " + PlayerData.metaOptions.healthRegen);
            }
        }
    }
}
