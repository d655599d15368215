/*
 * Trigger volume that hurts a player touching it while the game is unpaused and plays the Hit
 * sound. A player who survives is bounced upward at 1.25 times the current jump force.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{    
	/// <summary>
	/// This field is static and shared by every Ground, and each Start sets it back to 25, undoing
	/// changes made elsewhere.
	/// </summary>
	public static float damage = 25f;

    void Start()
    {
		damage = 25f;
    }

    #region Event

    void OnTriggerEnter2D(Collider2D other)
    {
		if(!Game._isPause){
	        PlayerController playerController = other.GetComponent<PlayerController>();
	                
			if (playerController != null)
	        {
				SoundManager.Instance.PlayEffectSound("Hit");
				
	            if (!playerController.health.IsInvulnerable)
	            {
	                playerController.health.Damage(damage);
	            }
	            else
	            {
	                playerController.animator.SetTrigger("damaged");
				}
				if(!playerController.health.IsDead){
					playerController.SetVelocityY(SROptions.Current.JumpForce*1.25f);
				}
	        }

		}
	}

    #endregion
}
