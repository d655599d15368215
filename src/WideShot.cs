/*
 * Fires a fan of pooled bullets whose damage comes from the wideShot level in
 * PlayerData.metaWeapons and is doubled while the Boost2xDamage boost is enabled.
 */
using UnityEngine;

public class WideShot : Weapon {
	private FastPool fastPool;
	public int bulletCount = 3;
	public float angle = 90;
	public int bulletPoolId = 4; // PoolID
	
	void Start() {
		fastPool = FastPoolManager.GetPool(bulletPoolId);
	}
	
	public override void Attack() {
		base.Attack();
		// Bullets are spread evenly across angle, centred on straight ahead: 3 bullets over 90
		// degrees fly at 45, 0 and -45, and a single bullet flies at angle / 2.
		float da = 0;
		if (bulletCount > 1)
			da = angle/(bulletCount - 1);
		for (int i = 0; i < bulletCount; i++) {
			GameObject go = fastPool.FastInstantiate();
			go.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, 0);
			go.transform.localScale = Vector3.one;
			float damage = DamageCalculate(PlayerData.metaWeapons.wideShot);
			if(BoostTime.Get ("Boost2xDamage").isEnable)
				damage = damage + damage;
			go.GetComponent<Damage>().value = damage;
			Projectile proj = go.GetComponent<Projectile>();
			float a = angle * 0.5f - da * i;
			a *= Mathf.Deg2Rad;
			proj.direction = new Vector3(Mathf.Cos(a), Mathf.Sin(a));

			// Bullet speed is a base of 8 plus the player's horizontal velocity.
			proj.speed = 8 + PlayerController.instance.rigidbody2D.velocity.x;
		}
	}
	
	/// <summary>
	/// The table value rises by one at each threshold, and (level - 1) / 2 is added with integer
	/// division: level 20 gives 10 + 9 = 19, and level 1 gives 7.
	/// </summary>
	public static int DamageCalculate(int level) {
		int attack = 7;
		if(level>=97)
			attack = 26;
		else if(level >= 91)
			attack = 25;
		else if(level >= 87)
			attack = 24;
		else if(level >= 81)
			attack = 23;
		else if(level >= 77)
			attack = 22;
		else if(level >= 71)
			attack = 21;
		else if(level >= 67)
			attack = 20;
		else if(level >= 61)
			attack = 19;
		else if(level >= 57)
			attack = 18;
		else if(level >= 51)
			attack = 17;
		else if(level >= 47)
			attack = 16;
		else if(level >= 41)
			attack = 15;
		else if(level >= 37)
			attack = 14;
		else if(level >= 31)
			attack = 13;
		else if(level >= 27)
			attack = 12;
		else if(level >= 21)
			attack = 11;
		else if(level >= 17)
			attack = 10;
		else if(level >= 11)
			attack = 9;
		else if(level >= 7)
			attack = 8;
		return ((level - 1) / 2) + attack;
	}
}
