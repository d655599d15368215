/*
 * An obstacle carrying PowerUp children. Awake saves their local positions, and each
 * SetupDifficulty call moves them back and reactivates them, so a reused pooled instance shows
 * every power-up again.
 */
using UnityEngine;

public class PowerupSpawnObstacles : Obstacles
{
    public PowerUp[] children;
    private Vector3[] startPositions;

    private void Awake () {
		startPositions = new Vector3[children.Length];
		for(int i = 0; i < children.Length; i++)
			startPositions[i] = children[i].transform.localPosition;
	}

	protected override void Start ()
	{
		base.Start();
	}

	public override void SetupDifficulty (float difficulty)
	{
		base.SetupDifficulty(difficulty);
		ResetChildren();
	}

	void ResetChildren ()
	{
		for(int i = 0; i < children.Length; i++)
		{
			children[i].transform.localPosition = startPositions[i];
			children[i].gameObject.SetActive(true);
		}
	}
}
