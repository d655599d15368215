using System;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Pool ids of the enemy and hazard families: the level files place them by PoolId (33: the literal of the lantern's
		// and Pegasus's laser pool).
		public const int KanmaPool = 20, DarumaPool = 21, DarumaLaserPool = 22, OBBlockPool = 23, ToriGatePool = 24, BambooPool = 25,
			LuaRowPool = 26, LanternPool = 27, GolemPool = 28, PillarPool = 29, DrillBirdPool = 30, VacuraPool = 31, RubblePool = 32,
			EnemyLaser = 33, SnakePool = 34, ConpassPool = 35, NailPool = 37, MaskPool = 38, AngelPool = 39, PegasusPool = 41,
			WhalePool = 42, FanPool = 43, WindDownPool = 44;

		/// <summary>
		/// The pools of every family, and per area (the story's Japan, Cappadocia, Germany, the Amazon, the sky above the
		/// clouds; the cast list's order) the obstacles and the enemies that the spawn builder picks from.
		/// </summary>
		static (Obstacles[] obstacles, Obstacles[] enemies)[] Families()
		{
			Obstacles rock = Kind(RockPool, Rock());
			(int, GameObject)[] placed = { (MoguraPool, Mogura()), (ToriGatePool, ToriGate()), (BambooPool, Bamboo()), (DarumaPool, Daruma()),
				(OBBlockPool, OBBlock()), (LuaRowPool, LuaRow()), (LanternPool, Lantern()), (GolemPool, Golem()), (VacuraPool, Vacura()),
				(ConpassPool, Conpass()), (NailPool, Nail()), (AngelPool, Angel()), (WhalePool, Whale()) };
			foreach ((int id, GameObject prefab) in placed)
				Pool(id, prefab);
			Pool(DarumaLaserPool, Hazard("DarumaLaser", 1)).GetComponent<Projectile>().speed = 20;
			Pool(EnemyLaser, Hazard("EnemyLaser", 1)).AddComponent<PlaySoundMaster>().playerMasterGroup = "SE_ENEMY_013";
			return new[]
			{
				(new[] { rock }, new[] { Kind(KanmaPool, Kanma()) }),
				(new[] { rock, Kind(PillarPool, Pillar()) }, new[] { Kind(FlyingEnemy, Flying()) }),
				(new[] { rock, Kind(RubblePool, Rubble()) }, new[] { Kind(DrillBirdPool, DrillBird()) }),
				(new[] { rock, Kind(SnakePool, Snake()) }, new[] { Kind(MaskPool, Mask()) }),
				(new[] { Kind(FanPool, Fan()), Kind(WindDownPool, WindDown()) }, new[] { Kind(PegasusPool, Pegasus()) }),
			};
		}

		static Obstacles Kind(int id, GameObject prefab)
		{
			return Pool(id, prefab).GetComponent<Obstacles>();
		}

		/// <summary>
		/// A family's root: its Obstacles script (or plain Obstacles) with a sprite, on the pool id.
		/// </summary>
		static GameObject Family(string name, int id, params Type[] types)
		{
			GameObject go = Prefab(name, new[] { typeof(SpriteRenderer) }.Concat(types).ToArray());
			if (go.GetComponent<Obstacles>() == null)
				go.AddComponent<Obstacles>();
			return Obstacle(go, id);
		}

		/// <summary>
		/// A part with health that the player's fire, the shield barrier (tag Enemy, Destructible) and a touch destroy.
		/// </summary>
		static GameObject Body(GameObject parent, string name, int health, float y, params Type[] types)
		{
			GameObject body = Trigger(Make(parent, name, new[] { typeof(SpriteRenderer), typeof(Health), typeof(Damage) }.Concat(types).ToArray()), 0.8f, 0.8f);
			if (body.GetComponent<Destructible>() == null)
				body.AddComponent<Destructible>();
			OnLayer(body, "Enemy").tag = "Enemy";
			body.transform.localPosition = new Vector3(0, y, 0);
			body.GetComponent<Health>().maxHealth = body.GetComponent<Health>().currentHealth = health;
			return body;
		}

		/// <summary>
		/// A hurting part on the obstacle layer at height y.
		/// </summary>
		static GameObject Part(GameObject parent, string name, float y, params Type[] types)
		{
			GameObject part = OnLayer(Trigger(Make(parent, name, new[] { typeof(SpriteRenderer), typeof(Damage) }.Concat(types).ToArray()), 0.8f, 0.8f), "Obstacle");
			part.transform.localPosition = new Vector3(0, y, 0);
			return part;
		}

		/// <summary>
		/// A child at its parent's place (a new child keeps its world place, so one made under a moved part would sit apart).
		/// </summary>
		static GameObject Sub(GameObject parent, string name, bool active, params Type[] types)
		{
			GameObject go = SceneLoader.Child(parent, name, active, types);
			go.transform.localPosition = Vector3.zero;
			return go;
		}

		static GameObject[] Sprites(GameObject parent, params string[] names)
		{
			return names.Select(n => Sub(parent, n, true, typeof(SpriteRenderer))).ToArray();
		}

		/// <summary>
		/// A trigger far below the ground that deletes what falls into it (the shooters' spent shots).
		/// </summary>
		static void Catcher(GameObject parent)
		{
			Trigger(Make(parent, "Catcher", typeof(DeleteObject)), 60, 2).transform.localPosition = new Vector3(0, -7, 0);
		}

		// Area 1

		static GameObject Kanma()
		{
			GameObject kanma = Family("Kanma", KanmaPool, typeof(Kanma), typeof(AllEnemiesBlinkingoHit));
			kanma.GetComponent<Kanma>().target = Body(kanma, "target", 5, 1.5f, typeof(Blink));
			kanma.GetComponent<Kanma>().bulletID = EnemyShot;
			Catcher(kanma);
			return kanma;
		}

		static GameObject Daruma()
		{
			GameObject daruma = Family("Daruma", DarumaPool);
			DarumaLaser laser = Part(daruma, "Daruma", 0.5f, typeof(DarumaLaser)).GetComponent<DarumaLaser>();
			laser.laserSource = Sub(laser.gameObject, "laserSource", true).transform;
			laser.eyeOpenSprite = Sub(laser.gameObject, "eyeOpenSprite", true, typeof(SpriteRenderer));
			laser.indicateLazerSprite = Sub(laser.gameObject, "indicateLazerSprite", true, typeof(SpriteRenderer));
			laser.laserPoolId = DarumaLaserPool;
			return daruma;
		}

		static GameObject OBBlock()
		{
			GameObject block = Family("OBBlock", OBBlockPool);
			GameObject face = Body(block, "Block", 5, 1, typeof(OBBlock), typeof(EnemySound));
			SceneLoader.Set(face.GetComponent<OBBlock>(), "sprites", Art<Sprite>(5, "OBBlock"));
			SceneLoader.Set(face.GetComponent<OBBlock>(), "spriteRedender", face.GetComponent<SpriteRenderer>());
			Sound(face, "SE_ENEMY_000");
			return block;
		}

		static void Sound(GameObject go, string name)
		{
			EnemySound sound = go.GetComponent<EnemySound>();
			sound.headObj = go;
			sound.soundName = name;
			sound.playOnce = true;
		}

		static GameObject ToriGate()
		{
			GameObject gate = Family("ToriGate", ToriGatePool, typeof(ToriGate));
			gate.GetComponent<ToriGate>().sprite = Part(gate, "Gate", 2.5f).GetComponent<SpriteRenderer>();
			gate.GetComponent<ToriGate>().minY = 2;
			gate.GetComponent<ToriGate>().maxY = 3;
			return gate;
		}

		static GameObject Bamboo()
		{
			GameObject bamboo = Family("Bamboo", BambooPool, typeof(Bamboo));
			Bamboo b = bamboo.GetComponent<Bamboo>();
			b.children = Enumerable.Range(0, 3).Select(i => Part(bamboo, "Pike" + i, 0)).ToArray();
			for (int i = 0; i < 3; i++)
				b.children[i].transform.localPosition = new Vector3(0.6f * i, 0, 0);
			b.maxY = 1;
			return bamboo;
		}

		/// <summary>
		/// Three lua, the power-ups it holds.
		/// </summary>
		static GameObject LuaRow()
		{
			GameObject row = Family("LuaRow", LuaRowPool, typeof(PowerupSpawnObstacles));
			row.GetComponent<PowerupSpawnObstacles>().children = Enumerable.Range(0, 3).Select(i =>
			{
				GameObject lua = OnLayer(Trigger(Make(row, "Lua" + i, typeof(SpriteRenderer), typeof(LuaPickup)), 0.5f, 0.5f), "Pickup");
				lua.transform.localPosition = new Vector3(i, 0.5f + i, 0);
				return (PowerUp)lua.GetComponent<LuaPickup>();
			}).ToArray();
			return row;
		}

		// Area 2

		static GameObject Lantern()
		{
			GameObject lantern = Family("FlyingLanter", LanternPool, typeof(FlyingLanter));
			FlyingLanter l = lantern.GetComponent<FlyingLanter>();
			l.theLamp = Body(lantern, "Lamp", 5, 2);
			l.lightObj = State(lantern, "Light", typeof(SpriteRenderer));
			l.lightObj.transform.localPosition = new Vector3(0, 2, 0);
			return lantern;
		}

		/// <summary>
		/// The body (sent back to the pool on any touch) with two arms spinning round it and dying with it.
		/// </summary>
		static GameObject Golem()
		{
			GameObject golem = Family("Golem", GolemPool, typeof(AllEnemiesBlinkingoHit));
			GameObject body = Body(golem, "Body", 10, 2, typeof(GolemBody), typeof(LaserDamage), typeof(EnemySound));
			body.GetComponent<GolemBody>().parent = golem;
			body.GetComponent<GolemBody>().FastPoolID = GolemPool;
			Sound(body, "SE_ENEMY_014");
			for (int i = 0; i < 2; i++)
			{
				GameObject arm = Part(golem, "Arm" + i, 2, typeof(Health), typeof(GolemArm), typeof(Blink));
				arm.transform.localPosition = new Vector3(2 * i - 1, 2, 0);
				arm.GetComponent<GolemArm>().followTarget = body.transform;
			}
			return golem;
		}

		/// <summary>
		/// Three parts stacked; a touch knocks a part off and drops the ones below it into the pit that deletes them.
		/// </summary>
		static GameObject Pillar()
		{
			GameObject pillar = Family("RockPillar", PillarPool, typeof(RockPillar));
			GameObject[] parts = Enumerable.Range(0, 3).Select(i => Make(pillar, "Part" + i, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(PillarPart), typeof(Damage))).ToArray();
			for (int i = 0; i < 3; i++)
			{
				parts[i].transform.localPosition = new Vector3(0, i, 0);
				parts[i].GetComponent<Rigidbody2D>().gravityScale = 0;
				parts[i].GetComponent<PillarPart>().baseValue = i + 1;
				OnLayer(parts[i], "Obstacle");
			}
			SceneLoader.Set(pillar.GetComponent<RockPillar>(), "childs", parts);
			Catcher(pillar);
			return pillar;
		}

		// Area 3

		static GameObject DrillBird()
		{
			GameObject bird = Family("DrillBird", DrillBirdPool, typeof(DrillBird), typeof(AllEnemiesBlinkingoHit), typeof(ResetPoolObjects), typeof(MovingESound));
			GameObject body = Body(bird, "target", 5, 2, typeof(DrillBirdFlyAnims));
			bird.GetComponent<DrillBird>().target = bird.GetComponent<ResetPoolObjects>().thingsToReset = body;
			body.GetComponent<DrillBirdFlyAnims>().thisSpriteRenderer = body.GetComponent<SpriteRenderer>();
			body.GetComponent<DrillBirdFlyAnims>().listDrillBirdFly = Art<Sprite>(3, "DrillBird").ToList();
			return bird;
		}

		/// <summary>
		/// A spinning panel that only the shield barrier breaks (HitBarrier); its death removes the whole object.
		/// </summary>
		static GameObject Vacura()
		{
			GameObject vacura = Family("Vacura", VacuraPool);
			Body(vacura, "Panel", 10, 1.5f, typeof(HitBarrier), typeof(Vacura), typeof(VacuraSound)).GetComponent<Vacura>().parent = vacura;
			return vacura;
		}

		/// <summary>
		/// A block of rubble (its obstacle, between heights 0 and 2), broken as a part of it.
		/// </summary>
		static GameObject Rubble()
		{
			GameObject rubble = Family("Rubble", RubblePool, typeof(SpawnObstaclesPosition), typeof(AllEnemiesBlinkingoHit));
			GameObject block = Part(rubble, "Block", 1, typeof(Health), typeof(PartDestructible), typeof(Blink));
			block.tag = "Obstacle";
			block.GetComponent<Health>().maxHealth = block.GetComponent<Health>().currentHealth = 3;
			block.GetComponent<PartDestructible>().parentObj = rubble.GetComponent<Obstacles>();
			rubble.GetComponent<SpawnObstaclesPosition>().obstacle = block;
			rubble.GetComponent<SpawnObstaclesPosition>().maxY = 2;
			return rubble;
		}

		// Area 4

		static GameObject Snake()
		{
			GameObject snake = Family("Snake", SnakePool);
			GameObject body = Part(snake, "Snake", 1.5f, typeof(Snake), typeof(SnakeSound), typeof(Movement));
			GameObject[] frames = Sprites(body, "obj1", "obj2");
			SceneLoader.Set(body.GetComponent<Snake>(), "obj1", frames[0]);
			SceneLoader.Set(body.GetComponent<Snake>(), "obj2", frames[1]);
			body.GetComponent<Movement>().type = Movement.ObjectType.Obtacle;
			return snake;
		}

		/// <summary>
		/// Flies in formation once the player is near (startMoving turns its FormationLeader on).
		/// </summary>
		static GameObject Conpass()
		{
			GameObject conpass = Family("Conpass", ConpassPool);
			GameObject bird = Part(conpass, "Conpass", 0, typeof(Conpass), typeof(FormationLeader), typeof(startMoving));
			bird.GetComponent<FormationLeader>().enabled = false;
			string[] names = { "body0", "body1", "body2", "beak0", "beak1" };
			GameObject[] frames = Sprites(bird, names);
			for (int i = 0; i < names.Length; i++)
				SceneLoader.Set(bird.GetComponent<Conpass>(), names[i], frames[i]);
			return conpass;
		}

		/// <summary>
		/// Fires its three nails once, when the player is near; they fall away and are gone after 3 s.
		/// </summary>
		static GameObject Nail()
		{
			GameObject nail = Family("Nail", NailPool);
			GameObject bird = Part(nail, "Nail", 2);
			string[] names = { "body0", "body1", "body2", "beak0", "beak1", "beak2" };
			GameObject[] frames = Sprites(bird, names);
			Nail n = bird.AddComponent<Nail>();
			for (int i = 0; i < names.Length; i++)
				SceneLoader.Set(n, names[i], frames[i]);
			GameObject beak = Sub(bird, "attackBeak", false, typeof(PlaySoundM));
			beak.GetComponent<PlaySoundM>().playerMasterGroup = "SE_ENEMY_026";
			SceneLoader.Set(n, "attackBeak", beak);
			for (int i = 0; i < 3; i++)
			{
				GameObject shot = OnLayer(Sub(beak, "Nail" + i, true, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(Damage), typeof(SelfDestroy)), "EnemyBullet");
				shot.GetComponent<PolygonCollider2D>().isTrigger = true;
				shot.GetComponent<PolygonCollider2D>().enabled = false;
				shot.GetComponent<SelfDestroy>().TimeToDestroy = 3;
			}
			return nail;
		}

		/// <summary>
		/// The mask rides ahead of the player firing eight-way bursts; its face is put back whole on each reuse.
		/// </summary>
		static GameObject Mask()
		{
			GameObject mask = Family("Mask", MaskPool, typeof(ResetPoolObjects));
			GameObject face = Body(mask, "Face", 10, 1.5f, typeof(Mask));
			mask.GetComponent<ResetPoolObjects>().thingsToReset = face;
			GameObject[] frames = Sprites(face, "enable", "disable");
			SceneLoader.Set(face.GetComponent<Mask>(), "enable", frames[0]);
			SceneLoader.Set(face.GetComponent<Mask>(), "disable", frames[1]);
			face.GetComponent<Mask>().shotPos = Sub(face, "shotPos", true).transform;
			return mask;
		}

		// Area 5

		static GameObject Angel()
		{
			GameObject angel = Family("AngelArrow", AngelPool);
			Part(angel, "Arrow", 0, typeof(AngelArrow));
			return angel;
		}

		/// <summary>
		/// Fires one laser when the player is near; its head has the health (a hit plays the hit effect), its death
		/// removes the whole object.
		/// </summary>
		static GameObject Pegasus()
		{
			GameObject pegasus = Family("Pegasus", PegasusPool);
			Pegasus p = Part(pegasus, "Pegasus", 2, typeof(Pegasus)).GetComponent<Pegasus>();
			p.headObj = Body(p.gameObject, "Head", 5, 0.5f, typeof(VfxPlayer), typeof(HealthEvents));
			p.headObj.GetComponent<VfxPlayer>().fastPoolId = HitVfx;
			p.headObj.GetComponent<HealthEvents>().damaged = "Play";
			p.lightObj = Sub(p.gameObject, "Light", false, typeof(SpriteRenderer));
			return pegasus;
		}

		static GameObject Whale()
		{
			GameObject whale = Family("Whale", WhalePool);
			GameObject body = Part(whale, "Whale", 2.5f, typeof(Whale), typeof(Movement));
			GameObject[] frames = Sprites(body, "enable", "disable");
			SceneLoader.Set(body.GetComponent<Whale>(), "enable", frames[0]);
			SceneLoader.Set(body.GetComponent<Whale>(), "disable", frames[1]);
			body.GetComponent<Whale>().bulletID = EnemyShot;
			body.GetComponent<Movement>().type = Movement.ObjectType.Obtacle;
			Catcher(body);
			return whale;
		}

		static GameObject Fan()
		{
			GameObject fan = Family("Fan", FanPool);
			Trigger(Make(fan, "Fan", typeof(SpriteRenderer), typeof(Fan)), 1, 2, 1);
			return fan;
		}

		static GameObject WindDown()
		{
			GameObject wind = Family("WindDown", WindDownPool, typeof(ParticleSystem), typeof(WindObstacleDown));
			wind.GetComponent<ParticleSystem>().Stop();
			return wind;
		}
	}
}
