/*
 * A pickup that heals whatever object carrying a PlayerController touches it, plays that player's
 * regen effect, runs the base PowerUp trigger handling, adds a score bonus and then destroys
 * itself. Start fixes the heal amount from healthType and copies the score bonus from the
 * PlayerData part profile that matches the parent's name.
 */
using UnityEngine;

public class HealthRestorePickups : PowerUp {

	public int healthType = 5;
	private float healthValue;
    public Sprite redSprite;
    public Sprite pinkSprite;
    public int ScoreAttackPoints;
    private string partName;

	// Use this for initialization
	void Start () {
		setupHealthRestore(healthType);

        // Only the "(Clone)" suffix goes, so a parent named "Gem(Clone)" gives "Gem" for the
        // profile lookup.
        partName = transform.parent.name.Replace("(Clone)", "");
        // If several profiles share the name, the last match wins; with no match,
        // ScoreAttackPoints keeps its inspector value.
        for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
        {
            if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
            {
                ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
            }
        }
	}

	void setupHealthRestore (int type){
        // Types below 6 heal 10 and types 6 and up heal 40, so the default type 5 heals 10.
        if (type < 6 ){
			healthValue = 10f;
		} else if (type >= 6) {
			healthValue = 40f;
		}
    }

	protected override void OnTriggerEnter2D (Collider2D other){
        if (other.GetComponent<PlayerController>() != null) {
			Health player = other.GetComponent<Health>();
			if (player != null){
				player.Heal(healthValue);
			}

			PlayerController playerFX = other.GetComponent <PlayerController>();
			if (playerFX != null){
				playerFX.PlayRegenEffect();
			}

			base.OnTriggerEnter2D (other);

            ScoreAttack._scoreAttack += ScoreAttackPoints;
			Destroy(gameObject);
		    
		}
	}

}//End of class
