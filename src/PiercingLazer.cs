/*
 * Fires one pooled laser half a unit ahead of the weapon, 20 faster than the player, and plays its
 * sound. Higher weapon levels shorten the cooldown and raise damage.
 */
using UnityEngine;

public class PiercingLazer : Weapon
{
	public int bulletPrefabPoolID = default(int);

	FastPool bulletPool;

    void Start()
	{
		bulletPool = FastPoolManager.GetPool(bulletPrefabPoolID);
		// Level 1 gives 1.0082 - 0.0082 = 1.0, and level 11 gives 0.918.
		cooldown = 1.0082f - PlayerData.metaWeapons.piercingLazer * 0.0082f;
    }

	public override void Attack()
    {
        base.Attack();
        GameObject bulletEff = bulletPool.FastInstantiate(null);
        bulletEff.transform.position = this.transform.position + Vector3.right * 0.5f ;
        bulletEff.transform.localScale = Vector3.one;

        // Level 1 gives (0/3+3)*2 = 6 and level 4 gives 8.
        float dame = ((PlayerData.metaWeapons.piercingLazer - 1) / 3 + 3) * 2;
        if (BoostTime.Get("Boost2xDamage").isEnable)
        {
            dame += dame;
        }
        bulletEff.GetComponent<Damage>().value = dame;

        Projectile projectile = bulletEff.GetComponent<Projectile>();
        projectile.speed = PlayerController.instance.rigidbody2D.velocity.x + 20;

        ParticleSystem particleSystem = bulletEff.GetComponent<ParticleSystem>();
        // Removes particles left over from the pooled object's previous use.
        particleSystem.Clear();
		SoundManager.Instance.PlayEffectSound("PiercingLaser");
    }
}
