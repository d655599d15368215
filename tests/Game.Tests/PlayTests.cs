/*
 * Plays whole stages through the harness's scripted commands ("wait", "tap", "call", "show") and
 * then checks game objects, static fields, PlayerPrefs and the requests sent to the server. Play
 * boots to the title with an optional server answer and hands off to Stage. Stage sets the
 * intermission's statics and the level name, loads the scene, spawns the player prefab and presses
 * start. Tests that need something changed between boot and start, such as a PlayerPrefs choice or
 * canShoot, call BootToTitle and Stage themselves. Place and Level both work on the children of
 * GamePlay/Level, so an object placed there shows in Level() only while it is active.
 */
using System.Linq;
using Host;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PlayTests : GameTest
	{
		/// <summary>
		/// Read afresh on every use, so after a second boot in the same test it points at that
		/// stage's player.
		/// </summary>
		PlayerController P { get { return PlayerController.instance; } }

		// Game._isPause (the class Game is hidden here by the namespace of the tests).
		static bool Paused { get { return (bool)typeof(TitleUIState).Assembly.GetType("Game").GetField("_isPause").GetValue(null); } }

		/// <summary>
		/// Signs in, then does what the stage list and the intermission do before the start button (stage statics,
		/// level name, stage scene, the intermission's player prefab), then presses start.
		/// </summary>
		string Play(string area = "1", string stage = "01", string level = "stage11", string scene = "Stage1", string server = null)
		{
			BootToTitle(server);
			// Only the server answer goes to the boot; the other four arguments pass straight to
			// Stage.
			return Stage(area, stage, level, scene);
		}

		string Stage(string area = "1", string stage = "01", string level = "stage11", string scene = "Stage1")
		{
			// These statics stand where the stage list would have left them; currentStars starts
			// as three unearned stars.
			IntermissionUIState._area = area;
			IntermissionUIState._stage = stage;
			IntermissionUIState._before = true;
			IntermissionUIState.currentStars = new bool[3];
			// Set before the scene loads, in the order the stage list and intermission use.
			MapLoader.LevelName = level;
			LevelLoader.Load(scene);
			// Gives the scene time to load before its intermission object is looked up.
			Do("wait 0.2");
			// J43 follows the intermission's own route to this spawn; here the prefab is
			// instantiated directly.
			Object.Instantiate(Get<IntermissionUIState>("GameGui/IntermissionUIState").playerPrefab);
			// The returned text holds every request sent while starting, so callers can search it.
			return Do("wait 0.1", "call GameGui/IntermissionUIState StartGame");
		}

		/// <summary>Places a pooled object under the level root.</summary>
		GameObject Place(int pool, float x, float y)
		{
			// Parenting to the level root is what makes the object visible to Level(); the
			// position is set afterwards, with z at 0.
			GameObject go = FastPoolManager.GetPool(pool).FastInstantiate(S.Find("GamePlay/Level").transform);
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		GameObject[] Level()
		{
			// Only direct, active children count, so an object sent back to its pool drops out of
			// the result.
			return S.Find("GamePlay/Level").transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToArray();
		}

		[Fact]
		public void J43_TheIntermissionSpawnsThePlayerAndStartSetsItOffWithAJump()
		{
			// Takes the full route from the stage list through the dialog, with no shortcuts.
			BootToTitle();
			IntermissionUIState._area = "1";
			IntermissionUIState._stage = "04";
			IntermissionUIState._before = true;
			IntermissionUIState.currentStars = new bool[3];
			// Set to 7 so the later check shows that StartGame resets it to 1.
			GamePlayUIState.numberOfLua = 7;
			LevelLoader.Load("Stage1");
			string sent = Do("call GameGui/StageUIState StageOne", "wait 1");
			// Capped at 100 taps so a start button that never appears fails the test instead of
			// hanging it; each step's sent text is added, so the STAGE_START request is found
			// whichever tap sent it.
			for (int i = 0; i < 100 && !S.Find("GameGui/IntermissionUIState/startButton").activeSelf; i++)
				sent += Do("tap GameGui/DialogPanel", "wait 0.3");
			Assert.Contains("\"eventKey\":\"STAGE_START\",\"SC_REQ_DATA\":{\"area\":\"1\",\"stage\":\"04\",\"stamina\":0}", sent);
			Assert.True(Get<UIButton>("GameGui/IntermissionUIState/startButton").gameObject.activeSelf);
			// The player stays disabled until start is pressed.
			Assert.False(P.enabled);

			Do("call GameGui/IntermissionUIState StartGame", "wait 0.1");
			Assert.EndsWith("GamePlayUIState*", Panels().TrimEnd());
			Assert.Equal(1, GamePlayUIState.numberOfLua);
			Assert.False(Paused);
			Assert.True(P.rigidbody2D.velocity.y > 3);
			Assert.InRange(P.transform.position.x, -5f, -4.5f);
		}

		[Fact]
		public void J45_ThePlayerRunsJumpsGlidesDashesAndIsHurtAndBouncedByTheGround()
		{
			// Area 2: one second in, the ground has cost 5 health and bounced the player upward,
			// and the hit's invulnerability has ended 2.2 seconds in.
			Play("2");
			Do("wait 1");
			Assert.InRange(P.rigidbody2D.velocity.x, 1.4f, 1.6f);
			Assert.Equal(95, P.health.currentHealth);
			Assert.True(P.rigidbody2D.velocity.y > 3);
			Assert.True(P.health.IsInvulnerable);
			Do("wait 1.2");
			Assert.False(P.health.IsInvulnerable);

			// Holding button 0 glides, which holds the fall at a steady -0.8.
			Input.SetMouseButton(0, true);
			Do("wait 1");
			Assert.Equal(-0.8f, P.rigidbody2D.velocity.y, 2);
			Input.SetMouseButton(0, false);
			// A 0.1 second press of button 1 starts a dash.
			Input.SetMouseButton(1, true);
			Do("wait 0.1");
			Input.SetMouseButton(1, false);
			Assert.True(P.IsDashing);
			// Twenty jumps over two seconds push against the top limit; with the step below, the
			// allowed range is 3.25 to 3.41.
			for (int i = 0; i < 20; i++)
			{
				P.Jump();
				Do("wait 0.1");
			}
			// Clamped to 3.25 before each physics step, which then moves it by one step of the jump speed.
			Assert.InRange(P.transform.position.y, 3.25f, 3.25f + 0.8f * 6 / 30);
		}

		[Fact]
		public void J46_TheChosenWeaponFiresPooledBulletsWithDamageByLevelDoubledByTheBoost()
		{
			// Wide shot at level 10 with the double damage boost running.
			BootToTitle(SampleServer.Replace("\"wide\": 0", "\"wide\": 10").Replace("\"boost2xDamageTime\": 0", "\"boost2xDamageTime\": 600"));
			// Weapon 2 picks the wide shot, and it must be set before the stage starts.
			PlayerPrefs.SetInt("Weapon", 2);
			Stage();
			Do("wait 0.03");
			// Filtering by clone name leaves out any other Damage in the scene.
			Damage[] wide = Object.FindObjectsOfType<Damage>().Where(d => d.name == "WideBullet(Clone)").ToArray();
			Assert.Equal(3, wide.Length);
			// Level 10: 8 + 9 / 2 = 12, doubled.
			Assert.All(wide, d => Assert.Equal(24f, d.value));
			// 0.71 is sin 45°, so the three bullets fan out at +45°, 0° and -45°.
			Assert.Equal(new[] { 0.71f, 0f, -0.71f }, wide.Select(d => (float)System.Math.Round(d.GetComponent<Projectile>().direction.y, 2)).OrderByDescending(y => y));
			Assert.All(wide, d => Assert.True(d.transform.position.x > P.transform.position.x + 1));

			// One bullet a shot: it flies at the fan's top angle.
			Get<WideShot>("PlayerRoot(Clone)/Player/Weapons/WideShot").bulletCount = 1;
			// After 2.5 seconds every WideBullet left carries 0.71, so none of the fan's 0 or
			// -0.71 bullets remain.
			Do("wait 2.5");
			Projectile[] single = Object.FindObjectsOfType<Projectile>().Where(p => p.name == "WideBullet(Clone)").ToArray();
			Assert.NotEmpty(single);
			Assert.All(single, p => Assert.Equal(0.71f, (float)System.Math.Round(p.direction.y, 2)));
		}

		[Fact]
		public void J47_TheEquippedOptionIsUsedUpAtTheStartAndItsMagnetPullsLua()
		{
			BootToTitle(SampleServer.Replace("\"magnet\": 0", "\"magnet\": 5"));
			// Option slot 1 is the magnet; the check that follows shows it reset to 0 once it is
			// used at the start.
			PlayerPrefs.SetInt("Options", 1);
			string sent = Stage() + Do("wait 0.1");
			Assert.Contains("\"eventKey\":\"USE_OPTION\",\"SC_REQ_DATA\":{\"category\":\"options\",\"name\":\"magnet\"}", sent);
			Assert.Equal(0, PlayerPrefs.GetInt("Options"));
			Assert.Equal("Item Magnet", P.options.current.name);
			// At magnet level 5 the pull radius is 2.
			Assert.Equal(2f, P.options.current.GetComponent<CircleCollider2D>().radius);

			GameObject lua = Object.Instantiate(Get<LevelSpawnBuilder>("LevelSpawnBuilder").lua[0]);
			// Exactly at the 2 radius; within a second it is pulled in and taken.
			lua.transform.position = P.transform.position + new Vector3(2, 0, 0);
			Do("wait 1");
			Assert.False(lua.GetComponentInChildren<LuaPickup>(true).gameObject.activeSelf);
			Assert.Equal(1, PlayerData.collectedLua);

			// A row pulled on, sent back to the pool before it is taken and placed again ahead: its lua stay put.
			GameObject row = Place(Scenes.LuaRowPool, P.transform.position.x + 1.5f, P.transform.position.y - 0.5f);
			Do("wait 0.05");
			Assert.NotNull(row.GetComponentInChildren<LuaPickup>().magnetTarget);
			// The Assert.Same that follows proves the pool hands back this same instance, so the
			// check on magnetTarget is made on the reused object.
			row.GetComponent<Obstacles>().DestroyPool();
			Assert.Same(row, Place(Scenes.LuaRowPool, P.transform.position.x + 20, 0));
			Assert.All(row.GetComponentsInChildren<LuaPickup>(), l => Assert.Null(l.magnetTarget));
		}

		[Fact]
		public void J48_TheSpecialHelpersComeOnTapAndTheirButtonsCoolDown()
		{
			Play();
			// The tokuyamaObj tap spawns TokuyamaKu under GamePlay.
			Do("tap GameGui/GamePlayUIState/tokuyamaObj", "wait 0.1");
			Assert.NotNull(S.Find("GamePlay/TokuyamaKu(Clone)"));
			Assert.False(TokuyamaSpecial.willAttack);
			Do("wait 4");
			// Four seconds in, the button's fill is between 0.5 and 0.7.
			Assert.InRange(Get<UISprite>("GameGui/GamePlayUIState/tokuyamaObj/tokuyamaBtn").fillAmount, 0.5f, 0.7f);
			Do("wait 6.5");
			// 10.5 seconds after the tap, the button is hidden.
			Assert.False(S.Find("GameGui/GamePlayUIState/tokuyamaObj/tokuyamaBtn").activeSelf);

			GameObject rock = Place(Scenes.RockPool, P.transform.position.x + 4, -2);
			Do("tap GameGui/GamePlayUIState/fukurokuObj", "wait 1.5");
			Assert.NotNull(S.Find("GamePlay/Fukuroku(Clone)"));
			// Unity's overloaded == is true for a destroyed object, so this passes once the
			// fukuroku helper has destroyed the rock.
			Assert.True(rock == null);
		}

		[Fact]
		public void J49_MapLoaderPlacesTheFixedLevelOrWeightedPatternsAsThePlayerAdvances()
		{
			// stage11 is a fixed level with a rock at x 12.
			Play();
			Do("wait 0.2");
			Assert.Contains(Level(), g => g.name == "Rock(Clone)" && g.transform.position.x == 12);

			BootToTitle();
			// With shooting off, enemies stay alive, so every placed pattern can still be found.
			IntermissionUIState.canShoot = false;
			Stage("1", "02", "stage12");
			Do("wait 27");
			GameObject[] level = Level();
			// Patterns arrive every 20 units: a rock at 20k+5 or an enemy at 20k+10. For k = 2
			// that is 45 or 50. After 27 seconds, nothing has been placed yet for k = 3 (65 or
			// 70).
			for (int k = 0; k < 3; k++)
				Assert.Contains(level, g => g.name == "Rock(Clone)" && g.transform.position.x == 20 * k + 5 || g.name == "Enemy(Clone)" && g.transform.position.x == 20 * k + 10);
			Assert.DoesNotContain(level, g => g.transform.position.x == 20 * 3 + 5 || g.transform.position.x == 20 * 3 + 10);

			// The level files are written with a decimal point, whatever the device's language.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			// The finally restores the culture, so later tests do not run under de-DE.
			try
			{
				BootToTitle();
				Stage("2", "01", "stage21", "Stage2");
				Do("wait 0.2");
				// The values 60 and -1.5 are read correctly even under a culture that writes
				// decimals with a comma.
				Assert.Contains(Level(), g => g.transform.position.x == 60 && g.transform.position.y == -1.5f);
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void J50_EnemiesAndHazardsActAndDieThroughTheirHealth()
		{
			Play();
			// Six ahead, it shoots (KanaBullet) within 1.2 seconds and then dies to the player's
			// fire.
			GameObject enemy = Place(Scenes.ShootingEnemy, P.transform.position.x + 6, 0);
			Do("wait 1.2");
			Assert.NotNull(S.Find("KanaBullet(Clone)"));
			Do("wait 1");
			Assert.False(enemy.activeSelf);
			Assert.Equal(1, GamePlayUIState.killEnemies);
			// A kill adds to killEnemies and drops a lua.
			Assert.NotNull(S.Find("DropLua(Clone)"));

			// Starts from an upward bounce of at least 5, so the rise that follows is measured
			// from a known speed.
			while (P.rigidbody2D.velocity.y < 5)
				Do("wait 0.03");
			float y = P.transform.position.y;
			Place(Scenes.WindPool, P.transform.position.x + 0.5f, 0);
			Do("wait 0.3");
			// A bounce alone rises about 1.1 in this time; the wind adds 8 a second.
			Assert.True(P.transform.position.y > y + 2);

			// Standing in the poison cloud sets the flag and costs 5 health within 0.2 seconds.
			Object.Instantiate(Get<LevelSpawnBuilder>("LevelSpawnBuilder").poisonCloud).transform.position = P.transform.position;
			Do("wait 0.2");
			Assert.True(P.isPosionCloud);
			Assert.Equal(95, P.health.currentHealth);
		}

		[Fact]
		public void J50_APillarPartHurtsThePlayerWhoRunsIntoItAndABombBesideOneStillHitsTheEnemiesAround()
		{
			Play();
			// Its top part in the player's way, as the player rises from the start's jump.
			Place(Scenes.PillarPool, P.transform.position.x + 0.5f, P.transform.position.y - 2);
			Do("wait 0.5");
			// Running into the pillar costs exactly 1 health.
			Assert.Equal(99, P.health.currentHealth);

			// High above the player's fire: a pillar, a spawner's bat 1.2 to its right, a bomb between them.
			float x = P.transform.position.x + 10;
			Place(Scenes.PillarPool, x, 8);
			Health bat = Place(Scenes.SpawnerPool, x + 1.2f, 8).GetComponentInChildren<Health>();
			// Taken from the pool with no parent, so it sits outside the level root.
			FastPoolManager.GetPool(Scenes.Bomb).FastInstantiate().transform.position = new Vector3(x + 0.6f, 8, 0);
			Do("wait 0.1");
			// The bomb took exactly 1 health from the bat, even with the pillar beside it.
			Assert.Equal(bat.maxHealth - 1, bat.currentHealth);
		}

		[Fact]
		public void J51_TheBossFollowsShowsItsHpAndItsDeathClearsTheStage()
		{
			Play("3", "10", "stage310", "Stage3Boss");
			Do("wait 1");
			Boss boss = Get<Boss>("Area3_Boss/Boss3/Boss");
			Assert.True(S.Find("GameGui/GamePlayUIState/bossHPBar").activeSelf);
			// The boss keeps 5.8 ahead of the player, checked to one decimal place.
			Assert.Equal(P.transform.position.x + 5.8f, boss.transform.position.x, 1);
			Assert.True(Get<UIProgressBar>("GameGui/GamePlayUIState/bossHPBar").value < 1);
			// Within the next 12 seconds the boss dies, which clears the stage, grants an item and
			// sends STAGE_END.
			string sent = Do("wait 12");
			Assert.True(ResultUIState.isClear);
			Assert.Contains("\"item_name\":\"Nahashera Profile\"", sent);
			Assert.Contains("\"eventKey\":\"STAGE_END\"", sent);
			Assert.EndsWith("ResultUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J52_LuaWithTheBoostAndHealthPickupsAreTakenOnTouch()
		{
			// With the double lua boost running, each lua counts 2.
			Play(server: SampleServer.Replace("\"boost2xLuaTime\": 0", "\"boost2xLuaTime\": 600"));
			LevelSpawnBuilder builder = Get<LevelSpawnBuilder>("LevelSpawnBuilder");
			Object.Instantiate(builder.lua[0]).transform.position = P.transform.position;
			Do("wait 0.1");
			Assert.Equal(2, PlayerData.collectedLua);
			// The counter label shows five zero-padded digits.
			Assert.Equal("00002", Get<UILabel>("GameGui/GamePlayUIState/currencyLabel").text);

			// A row's first lua taken, the row sent back to the pool, set up again as the builders do and its lua taken
			// again: 2 each time.
			GameObject row = Place(Scenes.LuaRowPool, P.transform.position.x, P.transform.position.y - 0.5f);
			Do("wait 0.1");
			Assert.Equal(4, PlayerData.collectedLua);
			row.GetComponent<Obstacles>().DestroyPool();
			Assert.Same(row, Place(Scenes.LuaRowPool, P.transform.position.x, P.transform.position.y - 0.5f));
			row.GetComponent<Obstacles>().SetupDifficulty(0);
			Do("wait 0.1");
			Assert.Equal(6, PlayerData.collectedLua);

			// Damage, then a heal pickup; the check is made on the health left after both, which
			// is 80.
			P.health.Damage(30);
			Do("wait 1.1");
			Object.Instantiate(builder.heathRegen).transform.position = P.transform.position;
			Do("wait 0.1");
			Assert.Equal(80, P.health.currentHealth);
		}

		[Fact]
		public void J53_PartsPropertiesAndSettingsFromTheServerReachTheObjectsByName()
		{
			string parts = "{\"name\": \"Rock\", \"shortCode\": \"R\", \"type\": \"\", \"description\": \"\", \"damage\": 30, \"HP\": 50, \"ScoreAttackPoints\": 3}";
			// The Rock entry is put first in the server's partsproperties list and is matched to
			// the placed rock by its name.
			Play(server: SampleServer.Replace("\"partsproperties\": [", "\"partsproperties\": [" + parts + ","));
			GameObject rock = Place(Scenes.RockPool, P.transform.position.x + 20, 0);
			Do("wait 0.1");
			Assert.Equal(30f, rock.GetComponent<Damage>().value);
			// Both the damage and the max HP come from that entry.
			Assert.Equal(50, rock.GetComponent<Health>().maxHealth);
		}

		[Fact]
		public void J53_ANameEndingInALetterOfCloneStillFindsItsProfile()
		{
			// Snake, Potion and Coin each end in a letter found in "(Clone)", so a lookup has to
			// remove the suffix as a whole. The trailing comma lets the sample list's first entry
			// follow.
			string parts = "{\"name\": \"Snake\", \"shortCode\": \"S\", \"type\": \"\", \"description\": \"\", \"damage\": 30, \"HP\": 1, \"ScoreAttackPoints\": 0},"
				+ "{\"name\": \"Potion\", \"shortCode\": \"P\", \"type\": \"\", \"description\": \"\", \"damage\": 0, \"HP\": 1, \"ScoreAttackPoints\": 7},"
				+ "{\"name\": \"Coin\", \"shortCode\": \"C\", \"type\": \"\", \"description\": \"\", \"damage\": 0, \"HP\": 1, \"ScoreAttackPoints\": 9},";
			Play(server: SampleServer.Replace("\"partsproperties\": [", "\"partsproperties\": [" + parts));
			GameObject snake = Place(Scenes.SnakePool, P.transform.position.x + 20, 0);
			LevelSpawnBuilder builder = Get<LevelSpawnBuilder>("LevelSpawnBuilder");
			GameObject potion = Object.Instantiate(builder.heathRegen);
			// Renamed so the object carries the "(Clone)" suffix when the lookup runs.
			potion.name = "Potion(Clone)";
			GameObject coin = Object.Instantiate(builder.lua[0]);
			coin.name = "Coin(Clone)";
			Do("wait 0.1");
			Assert.Equal(30f, snake.GetComponentInChildren<Damage>().value);
			Assert.Equal(7, potion.GetComponentInChildren<HealthRestorePickups>().ScoreAttackPoints);
			Assert.Equal(9, coin.GetComponentInChildren<LuaPickup>().ScoreAttackPoints);
		}

		[Fact]
		public void J54_TheGoalPullsThePlayerInClearsTheLevelAndShowsTheClear()
		{
			Play();
			// At 100 seconds the goal is not yet reached; by 120 seconds it is.
			Do("wait 100");
			Assert.False(ResultUIState.isClear);
			string sent = Do("wait 20");
			Assert.True(ResultUIState.isClear);
			// The player ends at the single goal's x, checked to one decimal place.
			Assert.Equal(Level().Single(g => g.GetComponent<StageGoal>() != null).transform.position.x, P.transform.position.x, 1);
			Assert.Contains("\"clear\":true", sent);
			Assert.EndsWith("ResultUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J55_PauseFreezesResumeGoesOnAndQuitEndsTheStageAsADeath()
		{
			Play();
			Do("wait 1", "tap GameGui/GamePlayUIState/pauseBttton");
			// Measured after pausing; after a further second the position is unchanged.
			float x = P.transform.position.x;
			Do("wait 1");
			Assert.True(Paused);
			Assert.Equal(x, P.transform.position.x);
			// Resuming takes two taps, startButton and then Btn_Start.
			Do("tap GameGui/GamePlayUIState/startButton", "tap GameGui/GamePlayUIState/Btn_Start", "wait 1");
			Assert.False(Paused);
			Assert.True(P.transform.position.x > x + 1);

			Do("tap GameGui/GamePlayUIState/Btn_Quit", "wait 0.5");
			// Quitting stops time while the confirm alert is up.
			Assert.Equal(0, Time.timeScale);
			string sent = Do("tap GameGui/AlertPanel/Ok", "wait 1");
			// Confirming ends the stage as a death, with no lua, no experience and no clear.
			Assert.Contains("\"lua\":0,\"exp\":0,\"clear\":false", sent);
			Assert.True(S.Find("GameGui/ResultUIState/gameOver").activeSelf);
		}

		[Fact]
		public void J56_DeathOffersContinueByAdOrGemOrEndsTheStageOnCancel()
		{
			// Three gems, so one can be spent on a continue.
			Play(server: SampleServer.Replace("\"Gem\": 0", "\"Gem\": 3"));
			P.health.Damage(100);
			Do("wait 0.5");
			Assert.EndsWith("ContinuteUIState*", Panels().TrimEnd());
			// The continue question stops time.
			Assert.Equal(0, Time.timeScale);
			// A video not watched to its end gives no continue: the question comes back.
			AdColony.Ads.TestSkips = true;
			Do("tap GameGui/ContinuteUIState/ads", "tap GameGui/AlertPanel/Ok", "wait 0.5");
			Assert.True(P.health.IsDead);
			Assert.EndsWith("ContinuteUIState*", Panels().TrimEnd());
			// Reset here; otherwise the next ad would be skipped as well.
			AdColony.Ads.TestSkips = false;
			Do("tap GameGui/ContinuteUIState/ads", "tap GameGui/AlertPanel/Ok", "wait 0.5");
			Assert.Equal(100, P.health.currentHealth);
			Assert.EndsWith("GamePlayUIState*", Panels().TrimEnd());

			// After a continue, Btn_Start resumes play.
			Do("tap GameGui/GamePlayUIState/Btn_Start", "wait 1.5");
			P.health.Damage(100);
			Do("wait 0.5");
			string sent = Do("tap GameGui/ContinuteUIState/gem", "tap GameGui/AlertPanel/Ok", "wait 0.5");
			Assert.Contains("\"eventKey\":\"BUY_CONTINUE\"", sent);
			// The continue costs one gem, taking the count from 3 to 2.
			Assert.Equal(2, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(100, P.health.currentHealth);

			Do("tap GameGui/GamePlayUIState/Btn_Start", "wait 1.5");
			P.health.Damage(100);
			Do("wait 0.5", "tap GameGui/ContinuteUIState/cancelButton", "wait 1");
			// Cancelling gives time back and shows game over.
			Assert.Equal(1, Time.timeScale);
			Assert.True(S.Find("GameGui/ResultUIState/gameOver").activeSelf);
		}

		[Fact]
		public void J57_StarsAndExperienceGoToStageEndAndEnemiesLeftAliveCostTheKillStar()
		{
			BootToTitle();
			// With shooting off, no enemy is killed, so the kill star (index 1) is lost.
			IntermissionUIState.canShoot = false;
			Stage("1", "04");
			// 125 seconds is enough to reach the goal and send STAGE_END.
			string sent = Do("wait 125");
			Assert.True(GamePlayUIState.numberOfEnemies > 0);
			Assert.Equal(0, GamePlayUIState.killEnemies);
			Assert.False(GamePlayUIState.instance.currentStars[1]);
			Assert.Contains("\"eventKey\":\"STAGE_END\",\"SC_REQ_DATA\":{\"area\":\"1\",\"stage\":\"04\",\"stars\":[", sent);
			Assert.Contains("\"playTimes\":1,\"lua\":" + PlayerData.collectedLua + ",\"exp\":30,\"clear\":true", sent);
			Assert.Equal(30f, GamePlayUIState.experience);
		}

		[Fact]
		public void J57_OfflineTheStageEndIsKeptForLater()
		{
			Play();
			// With the server unavailable, the stage end goes into the OFFLINE PlayerPrefs keys,
			// marked by OFFLINEStageToUpload.
			GSServer.SetAvailable(false);
			Do("wait 125");
			Assert.Equal(1, PlayerPrefs.GetInt("OFFLINEStageToUpload"));
			Assert.Equal("01", PlayerPrefs.GetString("OFFLINEstage"));
			Assert.Equal(1, PlayerPrefs.GetInt("OFFLINEstar2"));
			Assert.Equal(PlayerData.collectedLua, PlayerPrefs.GetInt("OFFLINElua"));
			Assert.EndsWith("ResultUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J58_TheResultShowsStarsAndExperienceSpendsStaminaAndGoesOnToTheStory()
		{
			Play();
			GSServer.SetAvailable(false);
			Do("wait 130");
			// One stamina is spent, leaving 4.
			Assert.Equal(4, ResourceGenerator.Get("Stamina").Value);
			// Clearing gives 30 experience, saved in PlayerPrefs.
			Assert.Equal(30f, PlayerPrefs.GetFloat("Experience"));
			Assert.True(S.Find("GameGui/ResultUIState/rainbowClear").activeSelf);
			Assert.All(Get<ResultUIState>("GameGui/ResultUIState").stars, s => Assert.True(s.gameObject.activeSelf));
			Assert.True(S.Find("GameGui/ResultUIState/gemObject").activeSelf);
			Assert.Equal("Level 2", Get<UILabel>("GameGui/ResultUIState/experienceLabel").text);
			// Tapping the result moves on to the after-stage intermission (_before is false),
			// which sits over the area panel.
			Do("tap GameGui/ResultUIState", "wait 0.1");
			Assert.False(IntermissionUIState._before);
			Assert.EndsWith("IntermissionUIState AreaUIState*", Panels().TrimEnd());
		}
	}
}
