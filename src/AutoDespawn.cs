/*
 * Returns a particle effect's GameObject to its FastPool once the effect is finished. Update
 * despawns the object as soon as the ParticleSystem stops playing. For non-looping systems it also
 * despawns once an accumulated timer reaches startLifetime. OnFastInstantiate resets that timer
 * each time the pool hands the object out.
 */
using UnityEngine;

public class AutoDespawn : MonoBehaviour, IFastPoolItem
{
    public int FastPoolID = 1;

    private ParticleSystem particleSystem;
    private float lifetime;

    private FastPool fastPool;

    // Use this for initialization
    void Start()
    {
        particleSystem = gameObject.GetComponent<ParticleSystem>();
        fastPool = FastPoolManager.GetPool(FastPoolID, null, true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!particleSystem.isPlaying)
        {
            fastPool.FastDestroy(gameObject);
        }
        else
        {
            if (!particleSystem.loop)
            {
                // For example, a startLifetime of 2 at 30 fps despawns after about 60 frames. The
                // timer is reset to zero before the object goes back to the pool.
                if (lifetime >= particleSystem.startLifetime)
                {
                    lifetime = 0;
                    fastPool.FastDestroy(gameObject);
                }

                lifetime += Time.deltaTime;
            }
        }
    }

    public void OnFastInstantiate()
    {
        lifetime = 0;
    }

    public void OnFastDestroy()
    {
    }
}
