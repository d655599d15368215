/*
 * Fires one pooled bullet per attack from the weapon's position. Damage comes from the player's
 * weapon level, and speed is tied to the player's horizontal velocity.
 */
using UnityEngine;

public class NormalShot : Weapon 
{
	public int bulletPrefabPoolID = default(int);

	FastPool bulletPool;

    void Start()
    {
		bulletPool = FastPoolManager.GetPool(bulletPrefabPoolID);
	}

    public override void Attack()
    {
        base.Attack();

		GameObject bulletEff = bulletPool.FastInstantiate(null);

        bulletEff.transform.position = this.transform.position;
        bulletEff.transform.localScale = Vector3.one;

        // Level 1 gives 5 and level 3 gives 6; with the 2x damage boost these become 10 and 12.
        float dame = (PlayerData.metaWeapons.normal - 1)/2 + 5;
        if (BoostTime.Get("Boost2xDamage").isEnable)
        {
            dame += dame;
        }
        bulletEff.GetComponent<Damage>().value = dame;

        Projectile projectile = bulletEff.GetComponent<Projectile>();
        projectile.speed = PlayerController.instance.rigidbody2D.velocity.x + 10;
    }
}
