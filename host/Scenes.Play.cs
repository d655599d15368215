/*
 * Builds the play scenes in code: each stage scene gets a camera, ground, a level root, a map
 * loader and FastPoolManager pools of shots, effects and enemies, and the area 3 boss scene adds
 * the boss and its attack pools on the same base. AddStageScenes registers these builders under
 * their scene names. WirePlay connects the gameplay, continue and result panels' buttons, sprites
 * and animators, and gives the intermission panel a player prefab. Small helpers each take and
 * return one GameObject, so they chain: Prefab makes it, Trigger, Kinematic and OnLayer set its
 * physics, Filled fills its components' empty fields, and Pool fills it and registers it under an
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The prefab's Health events as the inspector wires them: each names a method SendMessage calls on this object.
	/// </summary>
	public class HealthEvents : MonoBehaviour
	{
		/// <summary>
		/// Method names for SendMessage; a null or empty name adds no listener for that event.
		/// </summary>
		public string damaged, death;

		/// <summary>
		/// The names are checked only once, here; a name first set after Awake has run adds no
		/// listener.
		/// </summary>
		void Awake()
		{
			// Needs a Health on the same object. Each message goes to every MonoBehaviour on this
			// GameObject, as Unity's SendMessage does.
			Health health = GetComponent<Health>();
			// The lambda reads the field when the event fires, so a later change of name redirects
			// the message, but only if the name was set before Awake.
			if (!string.IsNullOrEmpty(damaged))
				health.OnDamaged.AddListener(() => gameObject.SendMessage(damaged));
			// Death gets its own listener on OnDeath, independent of the damaged one.
			if (!string.IsNullOrEmpty(death))
				health.OnDeath.AddListener(() => gameObject.SendMessage(death));
		}
	}

	public static partial class Scenes
	{
		// Pool ids of the stage scenes (the code's literals, the FastPoolID enum, and the prefabs' own fields).
		public const int RegenVfx = 1, HitVfx = 2, DestructVfx = 3, WideBullet = 4, NormalBullet = 5, MissileHit = 6, BulletHit = 7,
			ShootingEnemy = 8, Laser = 9, Bomb = 10, Missile = 11, RockPool = 12, FlyingEnemy = 13, LuaPool = 14, FukurokuBomb = 15,
			WindPool = 16, SpawnerPool = 17, TokuyamaPool = 36, EnemyShot = 40, FukurokuPool = 2256, BossLayer = 19;

		/// <summary>
		/// For example "Stage3" runs Stage(s, 3), which takes the third entry of Families().
		/// </summary>
		static partial void AddStageScenes(Dictionary<string, Action<SceneLoader>> all)
		{
			for (int area = 1; area <= 5; area++)
			{
				// The per-iteration copy keeps each lambda on its own area; capturing the for
				// variable would give all five the value after the loop ends, 6.
				int a = area;
				// Each key is built from the copy, so the keys run from Stage1 to Stage5.
				all["Stage" + a] = s => Stage(s, a);
			}
			all["Stage3Boss"] = BossStage;
			AddBossScenes(all);
		}

		/// <summary>
		/// The stage's panels: play, continue, result; and the player prefab the intermission instantiates.
		/// </summary>
		static partial void WirePlay(SceneLoader s, GameGui gui, GameObject game)
		{
			// GetPanel's result is cast to the concrete panel type; a panel of any other type
			// throws InvalidCastException.
			GamePlayUIState play = (GamePlayUIState)gui.GetPanel("GamePlayUIState");
			GameObject p = play.gameObject;
			// The unpause button starts hidden; the pause button stays as created.
			play.startButton = SceneLoader.Button(p, "startButton", play.unpause);
			play.startButton.gameObject.SetActive(false);
			play.pauseBttton = SceneLoader.Button(p, "pauseBttton", play.pause);
			SceneLoader.Button(p, "Btn_Quit", play.PopSelf);
			// Btn_Start gets its UIButton added directly, not through SceneLoader.Button, and its
			// click calls NewContinue; Find returns null when the child is absent, so the child
			// must already exist under the panel.
			EventDelegate.Add(p.transform.Find("Btn_Start").gameObject.AddComponent<UIButton>().onClick, play.NewContinue);
			play.tokuyamaObj = SceneLoader.Button(p, "tokuyamaObj", play.voidTokuyamaSpecial).gameObject;
			play.fukurokuObj = SceneLoader.Button(p, "fukurokuObj", play.voidFukurokuSpecial).gameObject;
			// Each special's sprite is an active child of that special's button object.
			play.tokuyamaBtn = SceneLoader.Child(play.tokuyamaObj, "tokuyamaBtn", true, typeof(UISprite)).GetComponent<UISprite>();
			play.fukurokuBtn = SceneLoader.Child(play.fukurokuObj, "fukurokuBtn", true, typeof(UISprite)).GetComponent<UISprite>();
			// Each heart kind is ten inactive objects, for example fullHeart0 to fullHeart9.
			play.fullHeart = Hearts(p, "fullHeart");
			play.halfHeart = Hearts(p, "halfHeart");
			play.pinkfullHeart = Hearts(p, "pinkfullHeart");
			play.pinkhalfHeart = Hearts(p, "pinkhalfHeart");

			// The continue panel's three buttons reach its fields by name through SceneLoader.Set
			// rather than by direct assignment.
			ContinuteUIState cont = (ContinuteUIState)gui.GetPanel("ContinuteUIState");
			SceneLoader.Set(cont, "ads", SceneLoader.Button(cont.gameObject, "ads", cont.WatchAd));
			SceneLoader.Set(cont, "gem", SceneLoader.Button(cont.gameObject, "gem", cont.UseGem));
			SceneLoader.Set(cont, "cancelButton", SceneLoader.Button(cont.gameObject, "cancelButton", cont.Cancel));

			ResultUIState result = (ResultUIState)gui.GetPanel("ResultUIState");
			// This UIButton sits on the result panel's own object, so a click on the panel itself
			// calls ResultsFinish.
			EventDelegate.Add(result.gameObject.AddComponent<UIButton>().onClick, result.ResultsFinish);
			SceneLoader.Button(result.gameObject, "leaderboard", result.PushLeaderBoard);
			// star0 to star2, each an active child with an Animator, in index order.
			result.stars = Enumerable.Range(0, 3).Select(i => SceneLoader.Child(result.gameObject, "star" + i, true, typeof(Animator)).GetComponent<Animator>()).ToArray();
			// Hearts makes starBg0 to starBg9; only the first three go into the array.
			result.starBg = Hearts(result.gameObject, "starBg").Take(3).ToArray();

			((IntermissionUIState)gui.GetPanel("IntermissionUIState")).playerPrefab = Player();
		}

		/// <summary>
		/// Ten inactive children named name0 to name9, returned in index order.
		/// </summary>
		static GameObject[] Hearts(GameObject parent, string name)
		{
			return Enumerable.Range(0, 10).Select(i => SceneLoader.Child(parent, name + i, false)).ToArray();
		}

		/// <summary>
		/// A root "PlayerRoot" holding "Player" (found by that name and tag), with its weapon and option states.
		/// </summary>
		static GameObject Player()
		{
			// The Player object is built under this root, and the whole tree is filled once at the
			// end.
			GameObject root = Engine.NewPrefab("PlayerRoot");
			GameObject p = Make(root, "Player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animator), typeof(Health),
				typeof(PlayerController), typeof(HealthEvents));
			p.tag = "Player";
			// No gravity on the player's body.
			p.GetComponent<Rigidbody2D>().gravityScale = 0;
			p.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			HealthEvents events = p.GetComponent<HealthEvents>();
			// Health damage and death reach Player's scripts as the OnDamaged and OnDied messages.
			events.damaged = "OnDamaged";
			events.death = "OnDied";
			PlayerController pc = p.GetComponent<PlayerController>();
			// Hit effects come from the HitVfx pool, which StageBase creates.
			pc.hitEffectPrefabPoolID = HitVfx;
			// Weapons and options are StateManagers whose children are inactive states; each
			// shooting state gets its bullet pool id here.
			pc.weapons = Make(p, "Weapons", typeof(StateManager)).GetComponent<StateManager>();
			GameObject w = pc.weapons.gameObject;
			State(w, "NormalShot", typeof(NormalShot)).GetComponent<NormalShot>().bulletPrefabPoolID = NormalBullet;
			State(w, "DoubleShot", typeof(DoubleShot)).GetComponent<DoubleShot>().bulletPrefabPoolID = NormalBullet;
			State(w, "WideShot", typeof(WideShot));
			State(w, "PiercingLazer", typeof(PiercingLazer)).GetComponent<PiercingLazer>().bulletPrefabPoolID = Laser;
			State(w, "ShortRange", typeof(ShortRange)).GetComponent<ShortRange>().bulletPrefabPoolID = Bomb;
			// The weapon holder sits 1.5 units along x from the player.
			w.transform.localPosition = new Vector3(1.5f, 0, 0);

			pc.options = Make(p, "Options", typeof(StateManager)).GetComponent<StateManager>();
			GameObject o = pc.options.gameObject;
			// None is an empty state, the loadout with no option.
			State(o, "None");
			// Item Magnet already has a CircleCollider2D, so Trigger reuses it and sets its radius
			// to 1.
			Trigger(State(o, "Item Magnet", typeof(CircleCollider2D), typeof(ItemMagnet)), 1, 1);
			State(o, "Homing Missile", typeof(HomingMissile)).GetComponent<HomingMissile>().bulletFastPoolId = Missile;
			// The barrier's sprite field and barrier object both point to its own state object.
			GameObject energy = Trigger(State(o, "Energy Barrier", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(EnergyBarrier)), 1, 1);
			EnergyBarrier barrier = energy.GetComponent<EnergyBarrier>();
			barrier.sprite = energy.GetComponent<SpriteRenderer>();
			barrier.theBarrier = energy;
			GameObject shield = State(o, "Shield Barrier", typeof(ShieldBarrier));
			// Shield Barrier's damage collider is an active child, a 1 by 1 trigger tagged
			// Barrier.
			Trigger(Make(shield, "Barrier", typeof(BoxCollider2D), typeof(ShieldBarrierDamage)), 1, 1).tag = "Barrier";
			GameObject rotating = State(o, "Rotating Shield", typeof(RotatingShield));
			// The blade is a 0.5 by 0.5 trigger one unit along x from its rotating state's centre.
			Trigger(Make(rotating, "Blade", typeof(BoxCollider2D), typeof(RotatingShieldDamage)), 0.5f, 0.5f).transform.localPosition = new Vector3(1, 0, 0);
			State(o, "Health Regen", typeof(HealthRegen)).GetComponent<HealthRegen>().player = pc;
			// Every object under Player, inactive states included, goes on the Player layer, so
			// the pairs set in Layers apply to each.
			foreach (Transform t in p.GetComponentsInChildren<Transform>(true))
				t.gameObject.layer = Layer("Player");
			// Filled runs after every field above is set, over the whole root.
			return Filled(root);
		}

		/// <summary>
		/// NameToLayer returns -1 for a layer name the project lacks.
		/// </summary>
		static int Layer(string name)
		{
			return LayerMask.NameToLayer(name);
		}

		/// <summary>
		/// The project's layer collision matrix: bullets pass their own side and the pickups.
		/// </summary>
		static void Layers()
		{
			// Each pair stops colliding both ways: player shots ignore the player, each other and
			// pickups; enemy shots ignore enemies, each other, obstacles and pickups.
			string[][] apart = { new[] { "Player", "PlayerBullet" }, new[] { "PlayerBullet", "PlayerBullet" }, new[] { "PlayerBullet", "Pickup" },
				new[] { "Enemy", "EnemyBullet" }, new[] { "EnemyBullet", "EnemyBullet" }, new[] { "EnemyBullet", "Obstacle" }, new[] { "EnemyBullet", "Pickup" } };
			foreach (string[] pair in apart)
				Physics2D.IgnoreLayerCollision(Layer(pair[0]), Layer(pair[1]));
			// The boss layer is given by number, BossLayer, not by name; enemy shots pass it too.
			Physics2D.IgnoreLayerCollision(BossLayer, Layer("EnemyBullet"));
		}

		/// <summary>
		/// An active child with the given components, made through SceneLoader.Child.
		/// </summary>
		static GameObject Make(GameObject parent, string name, params Type[] types)
		{
			return SceneLoader.Child(parent, name, true, types);
		}

		/// <summary>
		/// A StateManager's state: inactive until ChangeState picks it.
		/// </summary>
		static GameObject State(GameObject parent, string name, params Type[] types)
		{
			return SceneLoader.Child(parent, name, false, types);
		}

		/// <summary>
		/// Each listed type is added once, in the given order.
		/// </summary>
		static GameObject Prefab(string name, params Type[] types)
		{
			GameObject go = Engine.NewPrefab(name);
			foreach (Type t in types)
				go.AddComponent(t);
			return go;
		}

		/// <summary>
		/// Gives the prefab's empty fields their values, as the scene loader does for scene objects.
		/// </summary>
		static GameObject Filled(GameObject prefab)
		{
			// Inactive children are included, so a prefab's disabled states are filled too.
			foreach (MonoBehaviour b in prefab.GetComponentsInChildren<MonoBehaviour>(true))
				SceneLoader.Fill(b, b.transform, 1);
			return prefab;
		}

		/// <summary>
		/// Reuses an existing 2D collider, else adds a box; a box takes width by height, a circle
		/// takes width as its radius, and y moves the centre up. For example Rock's 1 by 2 box at y
		/// 2.5 spans y 1.5 to 3.5.
		/// </summary>
		static GameObject Trigger(GameObject go, float width, float height, float y = 0)
		{
			Collider2D c = go.GetComponent<Collider2D>() ?? go.AddComponent<BoxCollider2D>();
			c.isTrigger = true;
			c.offset = new Vector2(0, y);
			if (c is BoxCollider2D box)
				box.size = new Vector2(width, height);
			else
				((CircleCollider2D)c).radius = width;
			return go;
		}

		/// <summary>
		/// Adds a Rigidbody2D, so the object must not already have one; Unity refuses a second on
		/// one GameObject.
		/// </summary>
		static GameObject Kinematic(GameObject go)
		{
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			return go;
		}

		static GameObject OnLayer(GameObject go, string layer)
		{
			go.layer = Layer(layer);
			return go;
		}

		/// <summary>
		/// The prefab is filled before registration and the same object is returned, so callers set
		/// further fields on it afterwards.
		/// </summary>
		static GameObject Pool(int id, GameObject prefab)
		{
			FastPoolManager.CreatePool(id, Filled(prefab));
			return prefab;
		}

		/// <summary>
		/// The stage scene of an area: camera, ground, the level root, MapLoader (level file by MapLoader.LevelName),
		/// LevelSpawnBuilder (spawns by stage from the area's obstacles and enemies, and the goal), touch input, the special
		/// helpers, and the pools.
		/// </summary>
		static void Stage(SceneLoader s, int area)
		{
			// StageBase first builds layers, camera, ground and the shared pools; the area's spawn
			// builder comes after.
			GameObject level = StageBase(s);
			LevelSpawnBuilder builder = s.Root("LevelSpawnBuilder", typeof(LevelSpawnBuilder)).GetComponent<LevelSpawnBuilder>();
			builder.target = level;
			(builder.Obstacles, builder.enemy) = Families()[area - 1];
			// The poison cloud gets pool id 0 and no pool of its own; the builder keeps it as a
			// filled prefab.
			builder.poisonCloud = Filled(Obstacle(Prefab("PoisonCloud", typeof(SpriteRenderer), typeof(PoisonCloud)), 0));
			builder.heathRegen = Pickup("HealthPickup", typeof(HealthRestorePickups));
			builder.lua = new[] { Pickup("Lua", typeof(LuaPickup)) };
			builder.goalPrefab = Filled(Trigger(Prefab("Goal", typeof(StageGoal)), 1, 20));
			Pool(ShootingEnemy, Shooting());
			// Unlike the other hazards, this one's body is made non-kinematic, after the pool
			// fill.
			Pool(EnemyShot, Hazard("KanaBullet", 10)).GetComponent<Rigidbody2D>().isKinematic = false;
			// The wind's particles are stopped on the prefab itself.
			Pool(WindPool, Obstacle(Prefab("Wind", typeof(SpriteRenderer), typeof(ParticleSystem), typeof(WindObtacle)), WindPool)).GetComponent<ParticleSystem>().Stop();
			GameObject spawner = Pool(SpawnerPool, Obstacle(Prefab("Spawner", typeof(SpriteRenderer), typeof(EnemySpawnObstacle)), SpawnerPool));
			// The spawner's single enemy is a Bat child made inside the spawner prefab: a 0.6 by
			// 0.6 trigger on the Enemy layer.
			spawner.GetComponent<EnemySpawnObstacle>().enemies = new[] { OnLayer(Trigger(Make(spawner, "Bat", typeof(Health), typeof(Damage)), 0.6f, 0.6f), "Enemy").transform };
		}

		/// <summary>
		/// What every stage holds; returns the level root that builders and the goal use.
		/// </summary>
		static GameObject StageBase(SceneLoader s)
		{
			// Layers sets the project-wide collision pairs on every stage load; setting them again
			// changes nothing.
			Layers();
			GameObject cam = s.Root("Main Camera", typeof(Camera), typeof(CameraFollower));
			cam.tag = "MainCamera";
			// At z -10 the camera looks toward the scene plane at z 0; its follower offset is 3
			// units along x.
			cam.transform.position = new Vector3(-5, 1, -10);
			cam.GetComponent<CameraFollower>().offset = new Vector3(3, 0, 0);
			// Ground is a 4000 by 1 trigger centred at y -1.5, so it spans y -2 to -1.
			Trigger(s.Root("Ground", typeof(Ground), typeof(BoxCollider2D)), 4000, 1).transform.position = new Vector3(0, -1.5f, 0);
			// FukurokuSpecial's target is the camera object.
			GameObject play = s.Root("GamePlay", typeof(TouchControls), typeof(TokuyamaSpecial), typeof(FukurokuSpecial));
			play.tag = "GamePlay";
			play.GetComponent<FukurokuSpecial>().target = cam;
			// Level is an active child of GamePlay; the map loader and the builders take it as
			// their target.
			GameObject level = SceneLoader.Child(play, "Level", true);
			s.Root("MapLoader", typeof(MapLoader)).GetComponent<MapLoader>().target = level;
			// One effect pool per id, each made by Vfx so its despawn goes back to that same id.
			foreach (int id in new[] { RegenVfx, HitVfx, DestructVfx, MissileHit, BulletHit, FukurokuBomb })
				Pool(id, Vfx(id));
			Pool(NormalBullet, Bullet("NormalBullet", NormalBullet));
			Pool(WideBullet, Bullet("WideBullet", WideBullet));
			// The laser is a 1 by 0.3 kinematic trigger whose particles play once for 1 s before
			// it despawns to its own pool.
			GameObject laser = Pool(Laser, OnLayer(Kinematic(Trigger(Prefab("PiercingLaser", typeof(ParticleSystem), typeof(Projectile), typeof(Damage), typeof(AutoDespawn)), 1, 0.3f)), "PlayerBullet"));
			laser.GetComponent<ParticleSystem>().loop = false;
			laser.GetComponent<ParticleSystem>().startLifetime = 1;
			laser.GetComponent<AutoDespawn>().FastPoolID = Laser;
			// The bomb's Rigidbody2D comes from its type list and stays dynamic, unlike the
			// kinematic bullets.
			GameObject bomb = Pool(Bomb, OnLayer(Trigger(Prefab("Bomb", typeof(Rigidbody2D), typeof(RadiusDamage), typeof(Bullet)), 0.3f, 0.3f), "PlayerBullet"));
			// ~(1 << layer) clears only the Player bit: if Player were layer 8, every layer but 8
			// would take radius damage.
			bomb.GetComponent<RadiusDamage>().layers.value = ~(1 << Layer("Player"));
			bomb.GetComponent<Bullet>().sourcePrefabPoolID = Bomb;
			bomb.GetComponent<Bullet>().hitVfxPrefabPoolID = BulletHit;
			// Missile speed 8 and Fukuroku speed 10 are set after Pool's fill.
			Pool(Missile, OnLayer(Kinematic(Trigger(Prefab("Missile", typeof(Projectile), typeof(MissilesCenter)), 0.3f, 0.3f)), "PlayerBullet")).GetComponent<Projectile>().speed = 8;
			Pool(TokuyamaPool, OnLayer(Kinematic(Trigger(Prefab("TokuyamaKu", typeof(Damage), typeof(Tokuyama)), 1, 1)), "PlayerBullet"));
			Pool(FukurokuPool, OnLayer(Kinematic(Trigger(Prefab("Fukuroku", typeof(Fukuroku), typeof(Projectile)), 1, 1)), "PlayerBullet")).GetComponent<Projectile>().speed = 10;
			return level;
		}

		/// <summary>
		/// The area 3 boss stage: the boss (health events to OnDame/OnDead) and its attack controller with its pools.
		/// </summary>
		static void BossStage(SceneLoader s)
		{
			// The returned level root is not used here; the boss hangs under Area3_Boss and Boss3
			// instead.
			StageBase(s);
			GameObject boss = SceneLoader.Child(SceneLoader.Child(s.Root("Area3_Boss"), "Boss3", true), "Boss", true,
				typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Health), typeof(Boss), typeof(HealthEvents));
			// A 2 by 3 trigger raised 1 unit, on BossLayer, which Layers keeps apart from enemy
			// shots.
			Trigger(boss, 2, 3, 1).layer = BossLayer;
			// Health starts full at 30.
			boss.GetComponent<Health>().maxHealth = boss.GetComponent<Health>().currentHealth = 30;
			boss.GetComponent<HealthEvents>().damaged = "OnDame";
			boss.GetComponent<HealthEvents>().death = "OnDead";
			boss.GetComponent<Boss>().spriteRenderers = new[] { boss.GetComponent<SpriteRenderer>() };
			// Head and BigBombIndicate are active sprite children of the boss.
			Boss3AttackController attack = SceneLoader.Child(boss, "Attack", true, typeof(Boss3AttackController)).GetComponent<Boss3AttackController>();
			attack.Boss3Head = SceneLoader.Child(boss, "Head", true, typeof(SpriteRenderer));
			attack.BigBombIndicate = SceneLoader.Child(boss, "BigBombIndicate", true, typeof(SpriteRenderer));
			// Light starts inactive and is added to the controller's list, which must already
			// exist.
			attack.lightObjList.Add(SceneLoader.Child(boss, "Light", false));
			// The boss's pools use FastPoolID's ids, not this class's constants; both are
			// 10-damage hazards.
			Pool((int)FastPoolID.Big_Bomb_3, Hazard("BigBomb", 10));
			Pool((int)FastPoolID.Laser, Hazard("BossLaser", 10));
		}

		static GameObject Vfx(int id)
		{
			// Named Vfx plus its id, such as Vfx2 for HitVfx; its particles play once for 0.5 s,
			// then it despawns to that id.
			GameObject vfx = Prefab("Vfx" + id, typeof(ParticleSystem), typeof(AutoDespawn));
			vfx.GetComponent<ParticleSystem>().loop = false;
			vfx.GetComponent<ParticleSystem>().startLifetime = 0.5f;
			vfx.GetComponent<AutoDespawn>().FastPoolID = id;
			return vfx;
		}

		static GameObject Bullet(string name, int id)
		{
			// A 0.3 by 0.3 kinematic trigger on PlayerBullet, holding its own pool id and
			// BulletHit for its hit effect.
			GameObject bullet = OnLayer(Kinematic(Trigger(Prefab(name, typeof(Bullet), typeof(Projectile), typeof(Damage)), 0.3f, 0.3f)), "PlayerBullet");
			bullet.GetComponent<Bullet>().sourcePrefabPoolID = id;
			bullet.GetComponent<Bullet>().hitVfxPrefabPoolID = BulletHit;
			return bullet;
		}

		/// <summary>
		/// Something that hurts the player on contact, with no health of its own.
		/// </summary>
		static GameObject Hazard(string name, float damage)
		{
			// A 0.4 by 0.4 kinematic trigger on EnemyBullet, the layer Layers keeps apart from
			// enemies, obstacles and pickups.
			GameObject go = OnLayer(Kinematic(Trigger(Prefab(name, typeof(Damage), typeof(Projectile)), 0.4f, 0.4f)), "EnemyBullet");
			go.GetComponent<Damage>().value = damage;
			go.GetComponent<Projectile>().speed = 0;
			return go;
		}

		static GameObject Obstacle(GameObject go, int id)
		{
			// The object must already carry an Obstacles component, or GetComponent returns null
			// here.
			go.tag = "Obstacle";
			go.layer = LayerMask.NameToLayer("Obstacle");
			go.GetComponent<Obstacles>().FastPoolID = id;
			go.GetComponent<Obstacles>().width = 1;
			return go;
		}

		/// <summary>
		/// A rock hanging from the ceiling (y 1.5 to 3.5): the player bouncing on the ground passes under it.
		/// </summary>
		static GameObject Rock()
		{
			// 10 health, 10 contact damage, pooled under RockPool.
			GameObject rock = Obstacle(Trigger(Prefab("Rock", typeof(SpriteRenderer), typeof(Rock), typeof(Health), typeof(Damage), typeof(Destructible)), 1, 2, 2.5f), RockPool);
			rock.GetComponent<Health>().maxHealth = rock.GetComponent<Health>().currentHealth = 10;
			rock.GetComponent<Damage>().value = 10;
			return rock;
		}

		/// <summary>
		/// Flying enemy: dives at the player once near, flapping; its body ("target") has the health and is put back whole
		/// on each reuse.
		/// </summary>
		static GameObject Flying()
		{
			// The root sits on the Obstacle layer; the child body is the part that gets hit.
			GameObject komori = Obstacle(Prefab("Komori", typeof(SpriteRenderer), typeof(Komori), typeof(AllEnemiesBlinkingoHit), typeof(ResetPoolObjects)), FlyingEnemy);
			GameObject body = Trigger(Make(komori, "target", typeof(SpriteRenderer), typeof(Health), typeof(Damage), typeof(Destructible), typeof(KomoriFly)), 0.6f, 0.6f);
			OnLayer(body, "Enemy").tag = "Enemy";
			body.GetComponent<Health>().maxHealth = body.GetComponent<Health>().currentHealth = 5;
			body.GetComponent<Damage>().value = 10;
			body.GetComponent<KomoriFly>()._spriteRedender = body.GetComponent<SpriteRenderer>();
			// The chained assignment points both Komori.target and thingsToReset at the body.
			komori.GetComponent<Komori>().target = komori.GetComponent<ResetPoolObjects>().thingsToReset = body;
			return komori;
		}

		/// <summary>
		/// Shooting enemy: fires every 1.5 s, goes back to pool 8 on death (health event) and drops lua.
		/// </summary>
		static GameObject Shooting()
		{
			// A 0.6 wide, 4 tall trigger.
			GameObject enemy = Obstacle(Trigger(Prefab("Enemy", typeof(SpriteRenderer), typeof(Health), typeof(Damage), typeof(Enemy), typeof(LuaDropper), typeof(HealthEvents)), 0.6f, 4), ShootingEnemy);
			// Not tagged Enemy (the shield barrier's mark of a Destructible): its death handler puts its health back itself.
			OnLayer(enemy, "Enemy");
			enemy.GetComponent<Health>().maxHealth = enemy.GetComponent<Health>().currentHealth = 10;
			enemy.GetComponent<Enemy>().isBulletType = true;
			enemy.GetComponent<Enemy>().bulletID = EnemyShot;
			// Death sends onDead, lower-case o, to the enemy's scripts.
			enemy.GetComponent<HealthEvents>().death = "onDead";
			// Dropped lua comes from LuaPool and despawns back to it by camera.
			GameObject lua = Pool(LuaPool, Pickup("DropLua", typeof(LuaPickup)));
			lua.AddComponent<AutoDespawnByCamera>().FastPoolID = LuaPool;
			// With one weighted item, every drop is this lua.
			WeightedRandomizer.WeightedRandomizerItem drop = new WeightedRandomizer.WeightedRandomizerItem { gameObject = lua };
			enemy.GetComponent<LuaDropper>().luaPrefabs = new WeightedRandomizer { items = new[] { drop } };
			return enemy;
		}

		/// <summary>
		/// Pickup prefab: the pickup script sits on a child, as it reads its parent's name.
		/// </summary>
		static GameObject Pickup(string name, Type type)
		{
			// The root holds no script; its Item child is a 0.5 by 0.5 trigger on the Pickup
			// layer.
			GameObject root = Engine.NewPrefab(name);
			OnLayer(Trigger(Make(root, "Item", typeof(SpriteRenderer), type), 0.5f, 0.5f), "Pickup");
			return Filled(root);
		}
	}
}
