using UnityEngine;

/// <summary>
/// Pickup worth value currency; ScoreAttackPoints comes from the matching parts profile.
/// </summary>
public class LuaPickup : PowerUp {

	private string partName;
	public int ScoreAttackPoints = 0;

	public int value = 1;
	// Use this for initialization
	void Start () {
		
		// Counted at spawn so the UI knows how many pickups exist, whether or not they are
		// collected.
		GamePlayUIState.numberOfLua += value;

		// Strips the "(Clone)" that Unity adds to instantiated names so the name can match a
		// profile name.
		partName = transform.parent.name.Replace("(Clone)", "");
		for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++) {
			if (PlayerData.allPartsPropertiesProfiles[i].name==partName) {
				ScoreAttackPoints= PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
			}
		}
	}


	protected override void OnTriggerEnter2D (Collider2D other) {
		base.OnTriggerEnter2D(other);
		if(other.gameObject == PlayerController.instance.gameObject)
		{
			// The boost credits value twice; value itself stays as set for the next reuse.
			if (BoostTime.Get("Boost2xLua").isEnable)
				PlayerData.collectedLua += value;
			ScoreAttack._scoreAttack += ScoreAttackPoints;
			PlayerData.collectedLua += value;
			GamePlayUIState.instance.SetLuaLabel();
			this.gameObject.SetActive(false);
			// A score-attack popup appears only when the total lands exactly on a multiple of 100.
			if (ScoreAttack._scoreAttack % 100 == 0 && PlayerController.isScoreAttack) {
				GamePlayUIState.instance.CreateText(ScoreAttack._scoreAttack);
			}
		}
	}
}
