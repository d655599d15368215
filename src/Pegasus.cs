/*
 * An enemy that fires a single laser once the player comes within distanceToStart. LaserShot sets
 * attacked at once, so Update starts only one shot. The light object shows for 0.5 s, then a laser
 * from pool 33 spawns at the light and is sent left at speed 20. When the head's Health dies,
 * OnDead destroys the parent object and increments the kill count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pegasus : MonoBehaviour
{
    public float distanceToStart = 7.5f;

    public GameObject lightObj;

    public GameObject headObj;

    private FastPool laserPool;

    private bool attacked;

    // Use this for initialization
    void Start ()
	{
	    laserPool = FastPoolManager.GetPool(33);
	    headObj.GetComponent<Health>().OnDeath.AddListener(OnDead);

	}

	// Update is called once per frame
	void Update () {
		if (!attacked)
	    {
            var distance = PlayerController.instance.transform.position - transform.position;
    
	        if (distance.magnitude <= distanceToStart)
	        {
	            StartCoroutine(LaserShot());
	        }
        }
    }

    private void OnDead()
    {
        var health = gameObject.GetComponent<Health>();
        if (health != null)
        {
            health.OnDeath.RemoveListener(OnDead);
        }
        Debug.LogError("ON DEAD");
        var destroyEffectPool = FastPoolManager.GetPool(3);
        if (destroyEffectPool != null)
        {
        }
        Destroy(transform.parent.gameObject);
        GamePlayUIState.killEnemies++;
    }

    private IEnumerator LaserShot()
    {
        // The sound plays only when the enemy is at most 6.5 units ahead of the player and at most
        // 2 units behind, measured on x.
        if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f) {
            if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2) {
                SoundManager.Instance.PlayGameplaySound("SE_ENEMY_033");
            }
        }
        
        // Set before the first yield, so the Update calls during the 0.5 s wind-up do not start
        // more coroutines.
        attacked = true;
	    lightObj.SetActive(true);
	    yield return new WaitForSeconds(0.5f);
	    lightObj.SetActive(false);
        var laser = laserPool.FastInstantiate();
        laser.transform.position = lightObj.transform.position;
	    Projectile proj = laser.GetComponent<Projectile>();
        proj.speed = 20f;
        proj.direction = new Vector3(-0.5f,0,0);

    }


	
}
