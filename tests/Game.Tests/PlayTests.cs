using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PlayTests : GameTest
	{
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
			return Stage(area, stage, level, scene);
		}

		string Stage(string area = "1", string stage = "01", string level = "stage11", string scene = "Stage1")
		{
			IntermissionUIState._area = area;
			IntermissionUIState._stage = stage;
			IntermissionUIState._before = true;
			IntermissionUIState.currentStars = new bool[3];
			MapLoader.LevelName = level;
			LevelLoader.Load(scene);
			Do("wait 0.2");
			Object.Instantiate(Get<IntermissionUIState>("GameGui/IntermissionUIState").playerPrefab);
			return Do("wait 0.1", "call GameGui/IntermissionUIState StartGame");
		}

		/// <summary>Places a pooled object under the level root.</summary>
		GameObject Place(int pool, float x, float y)
		{
			GameObject go = FastPoolManager.GetPool(pool).FastInstantiate(S.Find("GamePlay/Level").transform);
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		GameObject[] Level()
		{
			return S.Find("GamePlay/Level").transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToArray();
		}

		[Fact]
		public void J43_TheIntermissionSpawnsThePlayerAndStartSetsItOffWithAJump()
		{
			BootToTitle();
			IntermissionUIState._area = "1";
			IntermissionUIState._stage = "04";
			IntermissionUIState._before = true;
			IntermissionUIState.currentStars = new bool[3];
			GamePlayUIState.numberOfLua = 7;
			LevelLoader.Load("Stage1");
			string sent = Do("call GameGui/StageUIState StageOne", "wait 12");
			Assert.Contains("\"eventKey\":\"STAGE_START\",\"SC_REQ_DATA\":{\"area\":\"1\",\"stage\":\"04\",\"stamina\":0}", sent);
			Assert.True(Get<UIButton>("GameGui/IntermissionUIState/startButton").gameObject.activeSelf);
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
			Play("2");
			Do("wait 1");
			Assert.InRange(P.rigidbody2D.velocity.x, 1.4f, 1.6f);
			Assert.Equal(95, P.health.currentHealth);
			Assert.True(P.rigidbody2D.velocity.y > 3);
			Assert.True(P.health.IsInvulnerable);
			Do("wait 1.2");
			Assert.False(P.health.IsInvulnerable);

			Input.SetMouseButton(0, true);
			Do("wait 1");
			Assert.Equal(-0.8f, P.rigidbody2D.velocity.y, 2);
			Input.SetMouseButton(0, false);
			Input.SetMouseButton(1, true);
			Do("wait 0.1");
			Input.SetMouseButton(1, false);
			Assert.True(P.IsDashing);
			for (int i = 0; i < 20; i++)
			{
				P.Jump();
				Do("wait 0.1");
			}
			// Clamped to 3.25 before each physics step, which then moves it by one step of the jump speed.
			Assert.InRange(P.transform.position.y, 3.25f, 3.25f + 0.8f * 6 / 30);
		}

		[Fact]
		public void J46_WeaponsFirePooledBulletsWithDamageByLevelDoubledByTheBoost()
		{
			Play();
			Do("wait 0.1");
			Damage bullet = Object.FindObjectsOfType<Damage>().First(d => d.name == "NormalBullet(Clone)");
			Assert.Equal(5f, bullet.value);
			Assert.True(bullet.transform.position.x > P.transform.position.x);

			BootToTitle(SampleServer.Replace("\"wide\": 0", "\"wide\": 10"));
			PlayerPrefs.SetInt("Weapon", 2);
			BoostTime.Get("Boost2xDamage").isEnable = true;
			var err = new System.IO.StringWriter(); System.Console.SetError(err);
			Stage();
			Do("wait 0.03");
			Assert.True(false, err.ToString());
			Damage[] wide = Object.FindObjectsOfType<Damage>().Where(d => d.name == "WideBullet(Clone)").ToArray();
			Assert.True(3 == wide.Length, string.Join(",", Resources.FindObjectsOfTypeAll<Damage>().Select(d => d.name + d.gameObject.activeSelf + d.transform.position)) + Object.FindObjectOfType<Weapon>());
			Assert.All(wide, d => Assert.Equal(24f, d.value));
			Assert.Equal(new[] { 0.71f, 0f, -0.71f }, wide.Select(d => (float)System.Math.Round(d.GetComponent<Projectile>().direction.y, 2)).OrderByDescending(y => y));
		}
	}
}
namespace Game.Tests
{
	public class PlayScratch : GameTest
	{
		readonly Xunit.Abstractions.ITestOutputHelper o;
		public PlayScratch(Xunit.Abstractions.ITestOutputHelper o) { this.o = o; }
		[Fact]
		public void Scratch()
		{
			BootToTitle();
			System.IO.StringWriter err = new System.IO.StringWriter();
			Debug.Output = err;
			System.Console.SetError(err);
			IntermissionUIState._area = "2";
			IntermissionUIState._stage = "01";
			IntermissionUIState.currentStars = new bool[3];
			LevelLoader.Load("Stage1");
			Do("wait 0.2");
			var pf = Get<IntermissionUIState>("GameGui/IntermissionUIState").playerPrefab;
			o.WriteLine("prefab " + pf.transform.Find("Player/Weapons").localPosition + " " + string.Join(",", pf.transform.Find("Player").Cast<Transform>().Select(t => t.name + t.localPosition)));
			Object.Instantiate(pf);
			o.WriteLine(Do("wait 0.1", "call GameGui/IntermissionUIState StartGame"));
			for (int i = 0; i < 15; i++)
			{
				Do("wait 0.1");
				var p = PlayerController.instance;
				o.WriteLine($"{p.transform.position} v={p.rigidbody2D.velocity} hp={p.health.currentHealth} gd={Ground.damage} w=" + Object.FindObjectOfType<NormalShot>()?.transform.position + " b=" + string.Join(",", Resources.FindObjectsOfTypeAll<Bullet>().Select(d => d.name + d.transform.position + d.gameObject.activeSelf)));
			}
			o.WriteLine(string.Join("\n", err.ToString().Split('\n').Where(l => !l.Contains(" at System.Reflection") && !l.Contains("InvokeStub")).Take(40)));
		}
	}
}
