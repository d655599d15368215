/*
 * Fires an arrow once the player comes near. Each unpaused frame it checks the distance to the
 * player. At 12.5 units or less it plays a sound if the player's horizontal offset also fits, then
 * turns the sprite and fixes a step toward where the player stood then. From then on it flies
 * straight along that step and no longer follows the player.
 */
using UnityEngine;

public class AngelArrow : MonoBehaviour 
{
	bool attacked;
	float xAttack;
	float yAttack;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(attacked == true && Game._isPause == false)
		{
			Vector3 temp = this.transform.position;
			temp.y += yAttack;
			temp.x += xAttack;
			this.transform.position = temp;
		}

		if(attacked == false & Game._isPause == false)
		{
			Vector3 switchEuleurAngles;
			Vector3 distanceBetweenArrowAndPlayer = PlayerController.instance.transform.position - this.transform.position;
			
			
			// The sound can play at most once, because the same distance test sets attacked below
			// in the same frame.
			if(distanceBetweenArrowAndPlayer.magnitude <= 12.5f && this.transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f &&this.transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f )
				SoundManager.Instance.PlayGameplaySound("SE_ENEMY_031");
			
			if(distanceBetweenArrowAndPlayer.magnitude <= 12.5f)
			{
				attacked = true;
				switchEuleurAngles = -PlayerController.instance.transform.position + this.transform.position;
				switchEuleurAngles.x = 0f;
				switchEuleurAngles.y = 0f;
				switchEuleurAngles.z += 20f;
				this.gameObject.transform.eulerAngles = switchEuleurAngles;
				// The step is a hundredth of the offset and is applied per frame, not per second.
				// For example, arrow at (10,5) and player at (2,1) gives steps of -0.08 and -0.04.
				xAttack = (PlayerController.instance.transform.position.x - this.transform.position.x)/100f;
				yAttack = (PlayerController.instance.transform.position.y - this.transform.position.y)/100f ;
			}
		}
	}
}
