/*
 * A Destructible that calls OnDead when it touches an object tagged "Barrier", by trigger or by
 * collision, but only while IsDestroyedByShieldBarrier is set.
 */
using UnityEngine;

public class HitBarrier : Destructible {
	
	public override void OnTriggerEnter2D(Collider2D other){
        if (IsDestroyedByShieldBarrier && other.tag.Equals("Barrier"))
        {
            OnDead();
        }
	}
    public override void OnCollisionEnter2D(Collision2D collision)
    {
        if (IsDestroyedByShieldBarrier && collision.gameObject.tag.Equals("Barrier"))
        {
            OnDead();
        }
    }
}// end of class.
