/*
 * Fires a pair of pooled bullets per attack. Start caches the pool once, and Attack runs the base
 * weapon logic and then a coroutine that spawns both bullets. The coroutine does all its work
 * before its only yield, so both shots appear in the same frame as the Attack call. One spawns at
 * the weapon and one a unit behind it; both share the same damage and a fixed speed.
 */
using System.Collections;
using UnityEngine;

public class DoubleShot : Weapon
{
	public int bulletPrefabPoolID = default(int);

	FastPool bulletPool;

	void Start()
	{

		bulletPool = FastPoolManager.GetPool(bulletPrefabPoolID);
    }

	public override void Attack ()
	{
		base.Attack();

		StartCoroutine(DoubleAttack());
	}

	IEnumerator DoubleAttack()
	{

		GameObject bulletEff = bulletPool.FastInstantiate(null);

		bulletEff.transform.position = this.transform.position;
		bulletEff.transform.localScale = Vector3.one;
        // Level 1 gives (0/2+5)*2 = 10 and level 3 gives (2/2+5)*2 = 12; the boost below doubles
        // these to 20 or 24.
        float dame = ((PlayerData.metaWeapons.doubleShot - 1) / 2 + 5) * 2;
        if (BoostTime.Get("Boost2xDamage").isEnable)
        {
            dame += dame;
        }
        bulletEff.GetComponent<Damage> ().value = dame;

		Projectile projectile = bulletEff.GetComponent<Projectile>();
		projectile.speed = 15;


		GameObject bulletEff2 = bulletPool.FastInstantiate(null);

		var positionBullet = new Vector3(this.transform.position.x-1, this.transform.position.y, this.transform.position.z);
		bulletEff2.transform.position = positionBullet;
		bulletEff2.transform.localScale = Vector3.one;
		bulletEff2.GetComponent<Damage> ().value = dame;

		Projectile projectile2 = bulletEff2.GetComponent<Projectile>();
		projectile2.speed = 15;

		yield return 0;
	}
}
