using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HazardAndBossTests : GameTest
	{
		// The boss stages as the server lists them (5-02: the area 4 boss; 5-13: the fortress), cleared in STAGE_END's answer.
		static readonly string BossServer = SampleServer.Replace("\"stages\": [",
			"\"stages\": [{\"area\": \"5\", \"stage\": \"02\", \"stamina\": 1, \"scene\": \"Stage4Boss\", \"exp\": 45, \"clear\": false, \"stars\": [false, false, false]},"
			+ "{\"area\": \"5\", \"stage\": \"13\", \"stamina\": 1, \"scene\": \"Stage5Boss\", \"exp\": 45, \"clear\": false, \"stars\": [false, false, false]},");

		// Stage 1-05, the first of area 1 where the player shoots.
		static readonly string Stage105 = SampleServer.Replace("\"stage\": \"01\"", "\"stage\": \"05\"");

		PlayerController P { get { return PlayerController.instance; } }

		UIProgressBar Bar { get { return Get<UIProgressBar>("GameGui/GamePlayUIState/bossHPBar"); } }

		/// <summary>
		/// Signs in, does what the stage list and the intermission do with the server's record of the stage
		/// (statics, level name, scene, the player prefab), then presses start.
		/// </summary>
		void Play(string area, string stage, string server = null, bool? canShoot = null)
		{
			BootToTitle(server ?? BossServer);
			Enter(area, stage, canShoot);
		}

		void Enter(string area, string stage, bool? canShoot = null)
		{
			Stage record = PlayerData.allStages.Single(s => s.area == area && s.stage == stage);
			IntermissionUIState._area = area;
			IntermissionUIState._stage = stage;
			IntermissionUIState._before = true;
			IntermissionUIState.currentStars = record.stars;
			IntermissionUIState.canShoot = canShoot ?? AreaUIState.CanShoot(area, stage);
			MapLoader.LevelName = "stage" + area + (stage[0] == '0' ? stage.Substring(1) : stage);
			LevelLoader.Load(record.scene);
			Do("wait 0.2");
			Object.Instantiate(Get<IntermissionUIState>("GameGui/IntermissionUIState").playerPrefab);
			Do("wait 0.1", "call GameGui/IntermissionUIState StartGame");
		}

		GameObject Place(int pool, float x, float y)
		{
			GameObject go = FastPoolManager.GetPool(pool).FastInstantiate(S.Find("GamePlay/Level").transform);
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		/// <summary>Plays for a while as a player would: jumps whenever low, to keep off the ground that hurts.</summary>
		string Fly(float seconds)
		{
			string sent = "";
			for (int i = 0; i < seconds * 10; i++)
			{
				if (P.transform.position.y < 0.5f)
					P.Jump();
				sent += Do("wait 0.1");
			}
			return sent;
		}

		static Projectile[] Shots(string name)
		{
			return Object.FindObjectsOfType<Projectile>().Where(p => p.name == name).ToArray();
		}

		/// <summary>
		/// Stage 5 of each area, entered as the server lists it: every family of the area comes near the player as it
		/// flies through without shooting, and the ones that shoot, spin, fly or leap play their sounds.
		/// </summary>
		[Fact]
		public void J50_EachAreasStageBringsItsEnemiesAndHazardsAndEachActs()
		{
			System.Type[][] families =
			{
				new[] { typeof(Kanma), typeof(DarumaLaser), typeof(OBBlock), typeof(ToriGate), typeof(Bamboo), typeof(PowerupSpawnObstacles) },
				new[] { typeof(KomoriFly), typeof(RockPillar), typeof(FlyingLanter), typeof(GolemBody), typeof(GolemArm), typeof(Mogura), typeof(EnemySpawnObstacle) },
				new[] { typeof(DrillBirdFlyAnims), typeof(SpawnObstaclesPosition), typeof(PartDestructible), typeof(Vacura), typeof(HitBarrier) },
				new[] { typeof(Snake), typeof(Conpass), typeof(Nail), typeof(Mask) },
				new[] { typeof(Fan), typeof(AngelArrow), typeof(Pegasus), typeof(Whale), typeof(WindObstacleDown) },
			};
			var heard = new System.Collections.Generic.HashSet<string>();
			// The player of tests/Game.Tests/data/areas.json has cleared stage 5 of each area.
			BootToTitle(File.ReadAllText(Path.Combine(Root, "tests", "Game.Tests", "data", "areas.json")));
			for (int area = 1; area <= 5; area++)
			{
				Enter(area.ToString(), "05", false);
				P.health.maxHealth = P.health.currentHealth = 1000000;
				var met = new System.Collections.Generic.HashSet<System.Type>();
				for (int i = 0; i < 30 * 60; i++)
				{
					if (P.transform.position.y < 0.5f)
						P.Jump();
					Engine.Run(1 / 30f);
					heard.Add(SoundManager.Instance.GameplaySoundSource.clip?.name ?? "");
					if (i % 5 == 0)
						met.UnionWith(S.Find("GamePlay/Level").GetComponentsInChildren<MonoBehaviour>()
							.Where(b => Mathf.Abs(b.transform.position.x - P.transform.position.x) < 12).Select(b => b.GetType()));
				}
				Assert.Empty(families[area - 1].Except(met));
			}
			// Kanma, Daruma, Mogura, the lantern's lasers, the golem, the drill bird, the snake, Conpass, the nails, the mask, the whale.
			Assert.Empty(new[] { 4, 6, 10, 13, 14, 17, 21, 23, 26, 27, 35 }.Select(n => "SE_ENEMY_0" + n.ToString("00")).Except(heard));
		}

		[Fact]
		public void J50_TheGroundEnemyAppearsWhenSeenAndLeapsAtThePlayerThroughItsStates()
		{
			Play("1", "01", SampleServer);
			GameObject mole = Place(Scenes.MoguraPool, P.transform.position.x + 40, -1.5f);
			StateManager states = mole.GetComponent<Mogura>().mogura;
			Do("wait 0.05");
			Assert.Equal("None", states.current.name);
			mole.transform.position = new Vector3(P.transform.position.x + 9, -1.5f, 0);
			Do("wait 0.1");
			Assert.Equal("Attack", states.current.name);
			Assert.Equal(Vector2.zero, mole.GetComponent<Rigidbody2D>().velocity);
			Do("wait 2");
			Vector2 leap = mole.GetComponent<Rigidbody2D>().velocity;
			Assert.InRange(leap.x, -8, -6);
			Assert.InRange(leap.y, 4, 5);
			Assert.True(mole.transform.position.y > -1.5f);
		}

		[Fact]
		public void J50_TheSpawnersEnemiesStandWhereItPutThemAndTakeThePlayersFire()
		{
			Play("1", "05", Stage105);
			GameObject spawner = Place(Scenes.SpawnerPool, P.transform.position.x + 5, 0);
			Health bat = spawner.GetComponentInChildren<Health>();
			Assert.Equal(spawner.transform.position, bat.transform.position);
			Do("wait 2");
			Assert.True(bat.currentHealth < bat.maxHealth);
		}

		[Fact]
		public void J53_TheEnergyBarriersHitCountComesFromTheServerSettingOptionsEnergyBarrier()
		{
			BootToTitle(Stage105.Replace("\"energy\": 0", "\"energy\": 1").Replace("\"wholeNumber\": 3", "\"wholeNumber\": 1"));
			PlayerPrefs.SetInt("Options", 3);
			Enter("1", "05");
			Do("wait 0.1");
			EnergyBarrier barrier = P.options.current.GetComponent<EnergyBarrier>();
			Assert.Equal(1, barrier.absorbTimesGS);
			Assert.True(P.health.IsInvulnerable);
			// One hit taken (the first ground bounce), the next ends it and the ground hurts again.
			Do("wait 2");
			Assert.False(barrier.gameObject.activeSelf);
			Assert.Equal(25f, Ground.damage);
		}

		[Fact]
		public void J51_TheAreaFourBossFiresFansLosesHpToThePlayersFireAndItsDeathClearsTheStage()
		{
			Play("5", "02");
			Fly(2.1f);
			Boss boss = Get<Boss>("Stage/Area4_Boss/Boss");
			Assert.Equal(P.transform.position.x + 6.8f, boss.transform.position.x, 1);
			Projectile[] fan = Shots("FanBullet(Clone)");
			Assert.Equal(new[] { 0.79f, 0f, -0.79f }, fan.Select(p => p.direction.y).OrderByDescending(y => y));
			Assert.All(fan, p => Assert.True(p.transform.position.x < boss.transform.position.x));
			Assert.True(S.Find("GameGui/GamePlayUIState/bossHPBar").activeSelf);
			Assert.True(Bar.value < 1);

			string sent = Fly(15) + Do("wait 5");
			Assert.True(ResultUIState.isClear);
			Assert.False(boss.GetComponentInChildren<Boss4AttackController>().enabled);
			Assert.Contains("\"item_name\":\"Rakias Profile\"", sent);
			Assert.Contains("\"eventKey\":\"STAGE_END\",\"SC_REQ_DATA\":{\"area\":\"5\",\"stage\":\"02\"", sent);
			Assert.Contains("\"clear\":true", sent);
			Assert.EndsWith("ResultUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J51_TheFortressTowersFireItsHpIsTheirsAndItFallsPhaseByPhaseToTheClear()
		{
			Play("5", "13", canShoot: false);
			Fly(10.6f);
			Assert.NotEmpty(Shots("TowerLaser(Clone)"));
			Assert.Equal(1f, Bar.value);

			IntermissionUIState.canShoot = true;
			Fly(2);
			Assert.InRange(Bar.value, 0.01f, 0.99f);
			string sent = Fly(20);
			Assert.Equal(Boss5Controller.Boss5AttackPhase.EndPhase, Boss5Controller.instance.boss5Phase);
			Assert.Equal(11, Boss5Controller.instance.numberOfTowerDestroyed);
			Assert.True(S.Find("Stage/Area5_Boss/Boss/woman").activeSelf);
			Assert.True(ResultUIState.isClear);
			Assert.Contains("\"item_name\":\"Ice Fortress Profile\"", sent);
			Assert.Contains("\"eventKey\":\"STAGE_END\",\"SC_REQ_DATA\":{\"area\":\"5\",\"stage\":\"13\"", sent);
			Assert.Contains("\"clear\":true", sent);
			Assert.EndsWith("ResultUIState*", Panels().TrimEnd());
		}
	}
}
