/*
 * When no camera can see the object any more, fully heals any Health component on it and returns
 * it to pool FastPoolID. The pool is fetched on first use.
 */
using UnityEngine;

public class AutoDespawnByCamera : MonoBehaviour
{
    public int FastPoolID = 1;

	private FastPool _pool;
	public FastPool pool
	{
		get
		{
			if( _pool == null )
			{
				_pool = FastPoolManager.GetPool( FastPoolID, null, false );
			}

			return _pool;
		}
	}


	// Use this for initialization
	void Start()
	{

	}

	void OnBecameInvisible()
	{
        Health health = this.gameObject.GetComponent<Health>();
        if( health ) health.FullHeal();

        pool.FastDestroy( this.gameObject );
	}
}
