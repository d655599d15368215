/*
 * Grows this trigger circle by 0.2 per magnet level (level 3 gives radius 1.6) and points any
 * entering PowerUp at the player.
 */
using UnityEngine;

public class ItemMagnet : MonoBehaviour
{

    private CircleCollider2D circleCollider
    {
        get { return GetComponent<CircleCollider2D>(); }
    }
    
    // Use this for initialization
    void Start()
    {
        circleCollider.radius = 1f + PlayerData.metaOptions.itemMagnet * 0.2f;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        PowerUp powerUp = collider.GetComponent<PowerUp>();
        if (powerUp != null)
        {
            powerUp.magnetTarget = PlayerController.instance.transform;
        }
    }
    
}
