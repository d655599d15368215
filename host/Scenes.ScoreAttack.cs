using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static partial void AddScoreAttackScene(Dictionary<string, Action<SceneLoader>> all)
		{
			all["ScoreAttack"] = ScoreAttackStage;
		}

		/// <summary>
		/// The leaderboard (rows, rank rewards, start) and the score-attack result's buttons.
		/// </summary>
		static partial void WireScoreAttack(SceneLoader s, GameGui gui, GameObject game)
		{
			LeaderboardUIState board = (LeaderboardUIState)gui.GetPanel("LeaderboardUIState");
			GameObject b = board.gameObject;
			SceneLoader.Set(board, "grid", SceneLoader.Child(b, "grid", true, typeof(UIGrid)).GetComponent<UIGrid>());
			SceneLoader.Set(board, "rewardGrid", SceneLoader.Child(b, "rewardGrid", true, typeof(UIGrid)).GetComponent<UIGrid>());
			SceneLoader.Set(board, "entryPrefab", Filled(Prefab("LeaderboardEntry", typeof(LeaderboardEntry))));
			SceneLoader.Set(board, "rewardPrefab", Filled(Prefab("RankingEntry", typeof(RankingEntry))));
			EventDelegate.Callback[] pushes = { board.CheckedStamina, board.ShowAllTime, board.ShowWeekly, board.PopSelf };
			foreach (EventDelegate.Callback push in pushes)
				SceneLoader.Button(b, push.Method.Name, push);

			ScoreAttackResultUIState result = (ScoreAttackResultUIState)gui.GetPanel("ScoreAttackResultUIState");
			GameObject r = result.gameObject;
			result.tryAgain = SceneLoader.Button(r, "tryAgain", result.PushScoreAttack);
			SceneLoader.Button(r, "home", result.PushHomePanel);
			SceneLoader.Button(r, "leaderboard", result.PushLeaderBoard);
			result.leaderb = b;
			SceneLoader.Set(result, "highScoreUpdatedLbl", Labelled(SceneLoader.Child(r, "highScoreUpdatedLbl", false), "NEW RECORD").GetComponent<UILabel>());
		}

		/// <summary>
		/// A stage with ScoreAttack (time slots, areas and their obstacles and enemies, the backgrounds it switches, the
		/// fade), ScoreAttackLog and a scrolling background. Each background that ScoreAttack switches holds a MapLoader
		/// that takes the D1-D5 level files by difficulty and raises the difficulty when switched off, so that the next
		/// background's loader reads the next level file.
		/// </summary>
		static void ScoreAttackStage(SceneLoader s)
		{
			GameObject level = StageBase(s);
			(Obstacles[] obstacles, Obstacles[] enemies)[] areas = Families();
			Pool(ShootingEnemy, Shooting());
			Pool(EnemyShot, Hazard("KanaBullet", 10)).GetComponent<Rigidbody2D>().isKinematic = false;
			ScoreAttack attack = s.Root("ScoreAttack", typeof(ScoreAttack), typeof(ScoreAttackLog)).GetComponent<ScoreAttack>();
			attack.target = attack.obstacles = level;
			for (int a = 1; a <= 5; a++)
			{
				SceneLoader.Set(attack, "obstaclesArea" + a, areas[a - 1].obstacles);
				SceneLoader.Set(attack, "enemiesArea" + a, areas[a - 1].enemies);
			}
			attack.lua = new[] { Pickup("Lua", typeof(LuaPickup)) };
			attack.heathRegen = Pickup("HealthPickup", typeof(HealthRestorePickups));
			GameObject bg = s.Root("BGObjects", typeof(ScrollingBackground));
			attack.backgrounds = Enumerable.Range(0, 16).Select(i => SceneLoader.Child(bg, "Background" + i, i == 1)).ToArray();
			MapLoader first = Resources.FindObjectsOfTypeAll<MapLoader>().First(m => m.target == level);
			first.transform.SetParent(attack.backgrounds[1].transform);
			foreach (GameObject background in attack.backgrounds.Skip(1))
			{
				MapLoader map = background == attack.backgrounds[1] ? first : SceneLoader.Child(background, "MapLoader", true, typeof(MapLoader)).GetComponent<MapLoader>();
				map.target = level;
				map.IsScoreAttack = map.raiseTheDifficulty = true;
				for (int i = 1; i <= 5; i++)
					SceneLoader.Set(map, "levelFileD" + i, Resources.Load<TextAsset>("Levels/D" + i));
			}
			s.Root("ChangeAlpha", typeof(ChangeAlpha)).GetComponent<ChangeAlpha>().sprite = SceneLoader.Child(bg, "Fade", true, typeof(UISprite));
		}
	}
}
