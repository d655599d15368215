/*
 * When the missile touches an object carrying Health, it destroys both and leaves a pooled hit
 * effect where the missile was.
 */
using UnityEngine;


public class MissilesCenter : MonoBehaviour
{
    private GameObject missileHit;
   
    private void OnTriggerEnter2D(Collider2D coll)
    {
        Health health = coll.GetComponent<Health>();

        if(health != null)
        {
            Destroy(gameObject);

            Destroy(coll.gameObject);
            
            Transform FX_Container = GameObject.FindGameObjectWithTag("GamePlay").transform;

			FastPool pool = FastPoolManager.GetPool(6);
			missileHit = pool.FastInstantiate(null);

			// Parenting to the missile and zeroing the local position puts the effect at the
			// missile. Re-parenting to the GamePlay container keeps that world position, so the
			// scale is reset again afterwards.
			missileHit.transform.parent = this.transform;
            missileHit.transform.localPosition = new Vector3(0, 0, 0);
            missileHit.transform.localScale = Vector3.one;
            
            missileHit.transform.parent = FX_Container.transform;
            missileHit.transform.localScale = Vector3.one;
        }
    }
}
