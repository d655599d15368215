/*
 * Runs score attack from the home screen through the harness. Server builds a signed-in user's
 * answer with a rank and best-score entry, one board row and a chosen stamina. Home adds scripted
 * answers for rewards, parts properties (a lua worth 100 score points), stamina restore and both
 * score posts. Tests go from Home, to the score attack button, to CheckedStamina (which loads the
 * ScoreAttack scene), to Play from the stage panel. Die sets the score directly and then kills the
 * player, so the result shows exactly that score.
 */
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ScoreAttackTests : GameTest
	{
		/// <summary>
		/// Server only changes WithUser's answer if this text appears in it exactly; String.Replace
		/// returns the text unchanged when there is no match.
		/// </summary>
		const string Board = "\"GetLeaderboardEntriesRequest\": {\"SCORE_ATTACK\": {\"rank\": 1}}";

		/// <summary>
		/// By default the user is rank 2 with a best of 500, which is the old score J61 expects.
		/// </summary>
		static string Server(string board = "{\"SCORE_ATTACK\": {\"rank\": 2, \"SC_SCORE\": 500}}", int stamina = 5)
		{
			return WithUser("ann", "pw", "Taro").Replace(Board, "\"GetLeaderboardEntriesRequest\": " + board
				+ ", \"LeaderboardDataRequest\": {\"data\": [{\"rank\": 1, \"userName\": \"Bob\", \"SC_SCORE\": 900}]}")
				.Replace("\"stamina\": {\"value\": 5}", "\"stamina\": {\"value\": " + stamina + "}");
		}

		/// <summary>Signs in as ann and goes home; the server answers the rank rewards, the score posts and a stamina restore.</summary>
		void Home(string server = null)
		{
			StartAs(server ?? Server());
			// These answers are registered after StartAs and before the title tap, so they are in
			// place for the calls the home screen makes.
			GSServer.SetEvent("GET_REWARD", "{\"scriptData\": {\"rewards\": [{\"reward\": \"Gem\", \"value\": 10, \"minRank\": 1, \"maxRank\": 3}]}}");
			GSServer.SetEvent("GET_PARTSPROPERTIES", "{\"scriptData\": {\"partsproperties\": [{\"name\": \"Lua\", \"shortCode\": \"Lua\", \"type\": \"\", \"description\": \"\", \"damage\": 0, \"HP\": 1, \"ScoreAttackPoints\": 100}]}}");
			GSServer.SetEvent("REFRESH_STAMINA", "{\"scriptData\": {\"result\": \"Ok\", \"stamina\": 5}}");
			GSServer.SetEvent("SC_POSTSCORE", "{\"scriptData\": {}}");
			GSServer.SetEvent("POST_WEEKLY_SCORE", "{\"scriptData\": {}}");
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1");
		}

		/// <summary>From the stage panel: the intermission, then start.</summary>
		string Play()
		{
			// The 2 second wait lets the intermission come up before start is pressed.
			return Do("call GameGui/StageUIState StageOne", "wait 2", "call GameGui/IntermissionUIState StartGame", "wait 0.1");
		}

		string Die(int score)
		{
			// Set just before the kill, so the result reads this value.
			ScoreAttack._scoreAttack = score;
			PlayerController.instance.health.Kill();
			return Do("wait 1");
		}

		[Fact]
		public void J59_TheScoreAttackButtonShowsTheBoardsAndStartLoadsTheRun()
		{
			Home();
			Do("tap GameGui/HomeUIState/scoreattackbtn", "wait 1");
			string shown = Do("show");
			Assert.Contains("LeaderboardUIState*", shown);
			Assert.Contains("LeaderboardEntry(Clone)/nameLabel: Bob", shown);
			Assert.Contains("LeaderboardEntry(Clone)/scoreLabel: 900", shown);
			Assert.Contains("RankingEntry(Clone)/rewardLabel: Gem", shown);

			// CheckedStamina spends one stamina and loads the ScoreAttack scene, which opens on
			// the stage panel.
			Do("tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			Assert.Equal("ScoreAttack", Engine.LoadedScene);
			Assert.EndsWith("StageUIState*", Panels().TrimEnd());
			Assert.True(PlayerController.isScoreAttack);
			Assert.Contains("\"eventKey\":\"STAGE_START\",\"SC_REQ_DATA\":{\"area\":\"Score Attack\",\"stage\":\"Score Attack\",\"stamina\":1}", Play());
			Assert.EndsWith("GamePlayUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J59_ShortStaminaOffersARestoreAndTryAgainStaysUsable()
		{
			Home(Server(stamina: 0));
			Do("tap GameGui/HomeUIState/scoreattackbtn", "wait 1", "tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			// With 0 stamina, an alert offers the restore and the scene is not loaded yet.
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			Assert.NotEqual("ScoreAttack", Engine.LoadedScene);
			// OK asks REFRESH_STAMINA, which answers 5, and the run then loads.
			Do("tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.Equal("ScoreAttack", Engine.LoadedScene);
			Assert.EndsWith("StageUIState*", Panels().TrimEnd());

			// The result reloads the player's data (stamina 0 again): try-again offers the restore and stays usable.
			Play();
			Die(0);
			Do("tap GameGui/ScoreAttackResultUIState/tryAgain", "wait 0.1");
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			// The button is still enabled under the alert, so try-again can be pressed again.
			Assert.True(Get<UIButton>("GameGui/ScoreAttackResultUIState/tryAgain").isEnabled);
		}

		[Fact]
		public void J60_TheRunAdvancesTimeAndAreaAndEachSwitchBringsPatternsOfTheNextLevelFileAndPickupsScore()
		{
			Home();
			Do("tap GameGui/HomeUIState/scoreattackbtn", "wait 1", "tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			Play();
			PlayerController p = PlayerController.instance;
			// Health high enough that the run cannot end during the long waits.
			p.health.maxHealth = p.health.currentHealth = 1000000;
			ScoreAttack attack = Get<ScoreAttack>("ScoreAttack");
			Assert.Equal("D1", MapLoader.LevelName);
			Assert.True(attack.backgrounds[1].activeSelf);

			// About 25 seconds per switch: D1 at the start, D2 at 26 seconds, and D4 50 seconds
			// later, along with area 2's music.
			Do("wait 26");
			Assert.True(attack.backgrounds[2].activeSelf);
			Assert.False(attack.backgrounds[1].activeSelf);
			Assert.Equal("D2", MapLoader.LevelName);
			// The switch cleared the level; what it holds now came in this second slot.
			Do("wait 20");
			Assert.True(S.Find("GamePlay/Level").transform.childCount > 0);
			Do("wait 30");
			Assert.True(attack.backgrounds[4].activeSelf);
			Assert.Equal("Area2", SoundManager.Instance.BackgroundSoundSource.clip.name);
			Assert.Equal("D4", MapLoader.LevelName);
			Assert.True(S.Find("GamePlay/Level").transform.childCount > 0);

			Object.Instantiate(attack.lua[0]).transform.position = p.transform.position;
			Do("wait 0.1");
			// One lua scores the 100 set by GET_PARTSPROPERTIES; the label pads the score to six
			// digits.
			Assert.Equal(100, ScoreAttack._scoreAttack);
			Assert.Equal("Score : 000100", Get<UILabel>("GameGui/GamePlayUIState/scorelabel").text);

			// Three more switches: area 3 brings its own obstacles.
			Do("wait 75");
			Assert.True(attack.backgrounds[7].activeSelf);
			Assert.Same(attack.obstaclesArea3, attack.allObstacles);
		}

		[Fact]
		public void J61_ANewBestIsMarkedThenTheScoreAndTheWeeklyScoreArePosted()
		{
			Home();
			Do("tap GameGui/HomeUIState/scoreattackbtn", "wait 1", "tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			Play();
			string sent = Die(700);
			Assert.EndsWith("ScoreAttackResultUIState*", Panels().TrimEnd());
			Assert.Equal("500", Get<UILabel>("GameGui/ScoreAttackResultUIState/oldScoreLbl").text);
			Assert.Equal("700", Get<UILabel>("GameGui/ScoreAttackResultUIState/scoreLabel").text);
			Assert.True(S.Find("GameGui/ScoreAttackResultUIState/highScoreUpdatedLbl").activeSelf);
			// SC_POSTSCORE is sent first, then POST_WEEKLY_SCORE, both with 700; the index
			// comparison checks that order.
			int post = sent.IndexOf("\"eventKey\":\"SC_POSTSCORE\",\"SC_SCORE\":700");
			Assert.True(post > 0);
			Assert.True(sent.IndexOf("\"eventKey\":\"POST_WEEKLY_SCORE\",\"SC_WEEKLY_SCORE\":700") > post);
			// The busy panel is hidden again once the posts are answered.
			Assert.Equal(0f, Get<UIPanel>("BusyPanel").alpha);
			// After a successful post, no offline score is kept.
			Assert.Equal(0, PlayerPrefs.GetInt("SCOFFLINE"));

			// Try again loads a new run; the leaderboard it turned on goes off again.
			Do("tap GameGui/ScoreAttackResultUIState/tryAgain", "wait 1");
			Assert.EndsWith("StageUIState*", Panels().TrimEnd());
			Assert.False(S.Find("GameGui/LeaderboardUIState").activeSelf);
			Play();
			// 500 is not above the best, so no new-best mark is shown.
			Die(500);
			Assert.False(S.Find("GameGui/ScoreAttackResultUIState/highScoreUpdatedLbl").activeSelf);
			Do("tap GameGui/ScoreAttackResultUIState/home", "wait 1");
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J61_OnAReadErrorOrOfflineTheScoreIsKeptAndTheTitleSendsItAgain()
		{
			// The leaderboard read fails, so the old best shows as 0 and any score counts as a new
			// best.
			Home(Server("{\"error\": {\"leaderboards\": \"INVALID\"}}"));
			Do("tap GameGui/HomeUIState/scoreattackbtn", "wait 1", "tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			Play();
			// The score is not posted and is kept in SCOFFLINE instead.
			Assert.DoesNotContain("SC_POSTSCORE", Die(300));
			Assert.Equal(300, PlayerPrefs.GetInt("SCOFFLINE"));
			Assert.Equal("0", Get<UILabel>("GameGui/ScoreAttackResultUIState/oldScoreLbl").text);
			Assert.True(S.Find("GameGui/ScoreAttackResultUIState/highScoreUpdatedLbl").activeSelf);
			Assert.Equal(0f, Get<UIPanel>("BusyPanel").alpha);

			Do("tap GameGui/ScoreAttackResultUIState/tryAgain", "wait 1");
			Play();
			GSServer.SetAvailable(false);
			// Offline, the newer score replaces the kept one.
			Die(400);
			Assert.Equal(400, PlayerPrefs.GetInt("SCOFFLINE"));

			// A fresh start reaches the title, which sends the kept 400 within 3 seconds and then
			// clears SCOFFLINE.
			Start("Start", Server());
			GSServer.SetEvent("SC_POSTSCORE", "{\"scriptData\": {}}");
			Assert.Contains("\"eventKey\":\"SC_POSTSCORE\",\"SC_SCORE\":400", Do("wait 3"));
			Assert.Equal(0, PlayerPrefs.GetInt("SCOFFLINE"));
		}
	}
}
