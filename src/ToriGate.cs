/*
 * Each SetupDifficulty call moves the sprite to x 0 and a random height between minY and maxY.
 */
using UnityEngine;

public class ToriGate : Obstacles
{
    public SpriteRenderer sprite;
    public float minY;
    public float maxY;

	public override void SetupDifficulty (float difficulty)
	{
		base.SetupDifficulty(difficulty);
		sprite.transform.localPosition = new Vector3(0f, UnityEngine.Random.Range(minY, maxY), 0f);
	}
}
