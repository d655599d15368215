/*
 * Pooled projectile that goes back to its pool once it has lived maxLifetime seconds, or on
 * contact after spawning a hit effect from a second pool. Both pools are fetched by the integer
 * IDs set on the instance. The age counter is zeroed on despawn, so a reused bullet starts with a
 * full lifetime.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private float time;

    public int sourcePrefabPoolID;
    public int hitVfxPrefabPoolID;


    public float maxLifetime = 2f;

    private FastPool bulletPool
    {
        get
        {
            return FastPoolManager.GetPool(sourcePrefabPoolID);
        }
    }

    private FastPool hitVfxPool
    {
        get
        {
            return FastPoolManager.GetPool(hitVfxPrefabPoolID);
        }
    }

	
	void Start () 
	{	
	}

	
	void Update () 
	{
		time += Time.deltaTime;
		
		if (time >= maxLifetime)
        {
            DespawnSelf();
        }
	}


    #region Event

    void OnTriggerEnter2D(Collider2D other)
    {
		// Triggers from an object named BulletBlocker or tagged SceneController are ignored, so
		// the bullet passes through them.
		if(other.name != "BulletBlocker" && !other.CompareTag("SceneController")){
	        SpawnHitVfx();
	        DespawnSelf();
		}
        
    }
    void OnCollisionEnter2D(Collision2D other)
    {
		
        SpawnHitVfx();
        DespawnSelf();
    }

    #endregion

    #region Fuctions

    void DespawnSelf()
    {
        bulletPool.FastDestroy(this.gameObject);
        time = 0;
    }

    void SpawnHitVfx()
    {
        
		GameObject hitVfx = hitVfxPool.FastInstantiate();        
		hitVfx.transform.position = transform.position;
        hitVfx.transform.localScale = Vector3.one;
		
		// Only in the scene named A3Boss is the effect's height also stored on Boss.
		if( Application.loadedLevelName == "A3Boss" )
		{
			Boss.bulletHitY = hitVfx.transform.position.y;  // 보스전 탄알충돌위치
		}
		
		
		
	}

    #endregion
}
