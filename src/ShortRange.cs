/*
 * Launches one pooled area-damage projectile per attack, and skips the attack entirely while the
 * game is paused. Damage and blast radius both grow with the weapon level.
 */
using UnityEngine;

public class ShortRange : Weapon
{
	public int bulletPrefabPoolID = default(int);

	FastPool bulletPool;

    void Start()
	{
		bulletPool = FastPoolManager.GetPool(bulletPrefabPoolID);

    }
    public override void Attack()
    {
        if (!Game._isPause)
        {
            base.Attack();

            GameObject bulletEff =  bulletPool.FastInstantiate(null);

            bulletEff.transform.position = this.transform.position;
            bulletEff.transform.localScale = Vector3.one;

            // Level 1 gives (0/2+5)*10 = 50. The radius below is 1.0202 at level 1 and about 2.01
            // at level 50.
            float dame = ((PlayerData.metaWeapons.shortRange - 1) / 2 + 5) * 10;
            if (BoostTime.Get("Boost2xDamage").isEnable)
            {
                dame += dame;
            }
            bulletEff.GetComponent<Damage>().value = dame;
            bulletEff.GetComponent<RadiusDamage>().radius = 1 + PlayerData.metaWeapons.shortRange * 0.0202f;

            Rigidbody2D rigidbody2D = bulletEff.GetComponent<Rigidbody2D>();
            // Throws the projectile forward at 3 above the player's horizontal speed and upward at
            // 6.
            rigidbody2D.velocity = new Vector2(PlayerController.instance.rigidbody2D.velocity.x + 3, 6);
        }
    }
}
