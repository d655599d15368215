/*
 * An obstacle that restores its child enemies whenever its difficulty is set up.
 */
using UnityEngine;

public class EnemySpawnObstacle : Obstacles
{
	public Transform[] enemies;
	Vector3[] startPositions;

	private void Awake ()
	{
		getChildRender ();
		getMaxLayer ();
		// Start positions are recorded once, index-matched to enemies, so the array must not
		// change after Awake.
		startPositions = new Vector3[enemies.Length];
		for (int i=0; i<enemies.Length; i++) {
			startPositions [i] = enemies [i].localPosition;
		}
	}

	public override void SetupDifficulty (float difficulty)
	{
		base.SetupDifficulty (difficulty);
		ResetEnemies ();
	}
	
	private void ResetEnemies(){
		for (int i=0; i<enemies.Length; i++) {
			enemies [i].localPosition = startPositions [i];
			enemies [i].gameObject.SetActive (true);

			// Enemies without a Health component are only moved back and re-enabled.
			Health health = enemies [i].GetComponent<Health> ();
			if (health != null) {
				health.FullHeal ();
			}
		}
	}
}
