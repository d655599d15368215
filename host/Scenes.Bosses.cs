using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public const int MoguraPool = 18, TowerLaser = 33, TowerBullet = 66;

		/// <summary>
		/// The boss stages of areas 4 (stage 502) and 5 (stage 513).
		/// </summary>
		static void AddBossScenes(Dictionary<string, Action<SceneLoader>> all)
		{
			all["Stage4Boss"] = Boss4Stage;
			all["Stage5Boss"] = Boss5Stage;
		}

		/// <summary>
		/// The boss under Stage/area (the clear names its collection item by that parent): health events to OnDame/OnDead.
		/// </summary>
		static GameObject BossBody(SceneLoader s, string area, Boss.BossType type, int health, params Type[] more)
		{
			GameObject boss = Make(Make(s.Root("Stage"), area), "Boss", new[] { typeof(SpriteRenderer), typeof(Health), typeof(Boss), typeof(HealthEvents) }.Concat(more).ToArray());
			Events(boss, health);
			boss.GetComponent<Boss>().type = type;
			boss.GetComponent<Boss>().spriteRenderers = new[] { boss.GetComponent<SpriteRenderer>() };
			return boss;
		}

		static GameObject Events(GameObject go, int health)
		{
			go.GetComponent<Health>().maxHealth = go.GetComponent<Health>().currentHealth = health;
			go.GetComponent<HealthEvents>().damaged = "OnDame";
			go.GetComponent<HealthEvents>().death = "OnDead";
			return go;
		}

		/// <summary>
		/// Area 4: the boss fires two fans of bullets from its muzzle (pool Big_Bomb_3, flying back at the player).
		/// </summary>
		static void Boss4Stage(SceneLoader s)
		{
			StageBase(s);
			GameObject boss = Trigger(BossBody(s, "Area4_Boss", Boss.BossType.Boss4, 30, typeof(BoxCollider2D), typeof(Animation)), 2, 3, 1);
			boss.layer = BossLayer;
			boss.GetComponent<Boss>().boss4anim = boss.GetComponent<Animation>();
			GameObject attack = Make(boss, "Attack", typeof(Boss4AttackController));
			attack.GetComponent<Boss4AttackController>().fanShapeBulletSpawnPosition = Make(attack, "Muzzle");
			Pool((int)FastPoolID.Big_Bomb_3, Hazard("FanBullet", 5)).GetComponent<Projectile>().speed = -4;
		}

		/// <summary>
		/// Area 5: the fortress's health is the sum of its 7 front towers, 4 back towers (hittable from the back phase)
		/// and 2 glass end towers (from the end phase, when the citadel's top and bottom close); the towers fire lasers from pool 33.
		/// </summary>
		static void Boss5Stage(SceneLoader s)
		{
			StageBase(s);
			GameObject boss = BossBody(s, "Area5_Boss", Boss.BossType.Boss5, 13, typeof(Boss5Controller));
			Boss5Controller fortress = boss.GetComponent<Boss5Controller>();
			fortress.frontPhasetowerListObj = Enumerable.Range(0, 7).Select(i => Tower(boss, "FrontTower" + i, i, typeof(BoxCollider2D), typeof(FrontTower5AttackController))).ToList();
			fortress.backPhasetowerListObj = Enumerable.Range(7, 4).Select(i => Tower(boss, "BackTower" + i, i, typeof(BoxCollider2D), typeof(BackTower5AttackController))).ToList();
			foreach (BoxCollider2D c in fortress.backPhasetowerListObj.Select(t => t.GetComponent<BoxCollider2D>()))
				c.enabled = false;
			fortress.glassObj1 = Tower(boss, "Glass1", 11, typeof(PolygonCollider2D), typeof(EndTower5AttackController));
			fortress.glassObj2 = Tower(boss, "Glass2", 12, typeof(PolygonCollider2D), typeof(EndTower5AttackController));
			fortress.cit0 = Make(boss, "citadel0", typeof(PolygonCollider2D));
			fortress.cit2 = Make(boss, "citadel2", typeof(PolygonCollider2D));
			fortress.cit0.GetComponent<Collider2D>().enabled = fortress.cit2.GetComponent<Collider2D>().enabled = false;
			fortress.cit0.transform.localPosition = new Vector3(3, 4, 0);
			fortress.cit2.transform.localPosition = new Vector3(3, -2.5f, 0);
			fortress.womanObj = SceneLoader.Child(boss, "woman", false, typeof(SpriteRenderer));
			Pool(TowerLaser, Hazard("TowerLaser", 5));
			Pool(TowerBullet, Hazard("TowerBullet", 5));
		}

		/// <summary>
		/// A tower one hit strong, 10 high, the i-th in a row 0.6 apart; its collider is a trigger unless it is glass.
		/// </summary>
		static GameObject Tower(GameObject boss, string name, int i, params Type[] types)
		{
			GameObject tower = Make(boss, name, new[] { typeof(SpriteRenderer), typeof(Health), typeof(HealthEvents) }.Concat(types).ToArray());
			tower.GetComponent<Collider2D>().isTrigger = !(tower.GetComponent<Collider2D>() is PolygonCollider2D);
			tower.transform.localPosition = new Vector3(0.6f * i, 0, 0);
			tower.transform.localScale = new Vector3(0.3f, 10, 1);
			tower.layer = BossLayer;
			return Events(tower, 1);
		}

		/// <summary>
		/// Ground enemy: states None, Appear (rising) and Attack (leaps up-left at the player) under a StateManager.
		/// </summary>
		static GameObject Mogura()
		{
			GameObject mole = Obstacle(Trigger(Prefab("Mogura", typeof(SpriteRenderer), typeof(Obstacles), typeof(Rigidbody2D), typeof(Mogura), typeof(Health), typeof(Damage), typeof(Destructible)), 0.6f, 0.6f), MoguraPool);
			OnLayer(mole, "Enemy").tag = "Enemy";
			mole.GetComponent<Rigidbody2D>().gravityScale = 0;
			mole.GetComponent<Health>().maxHealth = mole.GetComponent<Health>().currentHealth = 5;
			mole.GetComponent<Damage>().value = 10;
			Mogura m = mole.GetComponent<Mogura>();
			m.mogura = Make(mole, "States", typeof(StateManager)).GetComponent<StateManager>();
			State(m.mogura.gameObject, "None");
			State(m.mogura.gameObject, "Appear", typeof(MoguraAppear)).GetComponent<MoguraAppear>().mogura = m;
			MoguraAttack attack = State(m.mogura.gameObject, "Attack", typeof(SpriteRenderer), typeof(MoguraAttack)).GetComponent<MoguraAttack>();
			attack.mogura = m;
			attack.spriteRedender = attack.GetComponent<SpriteRenderer>();
			return mole;
		}
	}
}
