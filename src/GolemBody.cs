/*
 * On any trigger contact it runs the base Destructible handling, then returns its parent object to
 * the pool chosen by FastPoolID.
 */
using UnityEngine;

public class GolemBody : Destructible {

	public GameObject parent;
	public int FastPoolID;
	private FastPool fastPool;

	// Use this for initialization
	void Start () {
		fastPool = FastPoolManager.GetPool (FastPoolID, null, false);
	}
	
	public override void OnTriggerEnter2D (Collider2D other) {
		base.OnTriggerEnter2D(other);
		fastPool.FastDestroy (parent);
	}
}
