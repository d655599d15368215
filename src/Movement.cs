/*
 * Slides an object along its local x axis each frame at a speed chosen by its type, in units per
 * second. BG, Obtacle and PowerUps all take the else branch, at -1.5.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	private const float speed = 200f;
	private const float normalSpeed = 3f;
	private const float obstacleSpeed = -1.5f;
	private const float enemySpeed = 1f;
	private const float playerSpeed = 1.5f;
	private const float bulletSetSpeed = 5f;


	public enum ObjectType{
		BG = 0,
		Normal = 1,
		Player = 2,
		Obtacle = 3,
		PowerUps = 4,
		Enemy = 5,
		Bullet = 6
	}

	public ObjectType type = ObjectType.Normal;
	private float step;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!Game._isPause)
		{
			// At 60 frames per second a Normal object moves 3/60 = 0.05 units per frame.
			if(type == ObjectType.Normal)
				step = normalSpeed*Time.deltaTime;
			else if (type == ObjectType.Enemy)
				step = enemySpeed*Time.deltaTime;
			else if (type == ObjectType.Player)
				step = playerSpeed*Time.deltaTime;
			else if (type == ObjectType.Bullet)
				step = bulletSetSpeed*Time.deltaTime;
			else
				step = obstacleSpeed*Time.deltaTime;
		}
		else
		{
			// While paused the step is zero, so the position is rewritten unchanged.
			step = 0;
		}
		transform.localPosition = new Vector3(transform.localPosition.x +step ,transform.localPosition.y,transform.localPosition.z);
	}
}
