/*
 * Each SetupDifficulty call moves the obstacle child to x 0 and a random height between minY and
 * maxY.
 */
using UnityEngine;

public class SpawnObstaclesPosition : Obstacles
{
    public GameObject obstacle;
    public float minY;
    public float maxY;

    public override void SetupDifficulty (float difficulty)
	{
		base.SetupDifficulty(difficulty);
        obstacle.transform.localPosition = new Vector3(0f, UnityEngine.Random.Range(minY, maxY), 0f);
    }
}
