/*
 * Play spawns a pooled effect at this position plus offset, with no rotation. It does nothing
 * while the pool is null, as it is before Start runs.
 */
using UnityEngine;

public class VfxPlayer : MonoBehaviour {
	public int fastPoolId = 1;
	public Vector3 offset = Vector3.zero;

	FastPool pool;


	void Start () {
		pool = FastPoolManager.GetPool(fastPoolId);
	}

	public void Play()
	{
		if(pool != null)
			pool.FastInstantiate(transform.position+offset, Quaternion.identity, null);
	}
}
