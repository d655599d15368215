/*
 * Walks story mode through the shared test harness: the area stage list, stage setup, the weapon,
 * option and jump-engine choices, the dialogue before and after a stage, and the final ending.
 * OpenArea rewrites the player's stage list with fragments built by Stage, grants some owned
 * equipment, answers the stage events and opens one area. StartStage then picks a row by index and
 * opens its setup. Tests check labels, shown objects, PlayerPrefs and the top of the panel stack,
 * and TapStory advances dialogue until a condition holds.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoryTests : GameTest
	{
		/// <summary>
		/// Stars for a stage where only the first and third were earned.
		/// </summary>
		const string FirstAndThird = "[true, false, true]";

		static string Stage(string area, string stage, bool clear = false, string stars = "[false, false, false]")
		{
			// Each fragment ends with a comma because OpenArea puts the Score Attack entry after
			// the last one. Every stage costs 1 stamina, gives 30 exp and uses scene Stage1.
			return "{\"area\": \"" + area + "\", \"stage\": \"" + stage + "\", \"stamina\": 1, \"scene\": \"Stage1\", \"exp\": 30, \"clear\": "
				+ (clear ? "true" : "false") + ", \"stars\": " + stars + "},";
		}

		/// <summary>
		/// Signs in as Taro (owning wide shot Lv2, shield and health options, the power engine) with these stages
		/// and score attack, and opens the area's stage list from home.
		/// </summary>
		void OpenArea(string area, params string[] stages)
		{
			// The lazy match runs from the stages array's opening to the first line that starts
			// the Score Attack entry. Every stage before it is replaced by the given ones and
			// Score Attack is kept; if the text isn't found, Regex.Replace leaves the data
			// unchanged.
			string server = Regex.Replace(WithUser("ann", "pw", "Taro"), @"""stages"": \[[\s\S]*?\n\t*\{""area"": ""Score Attack""",
				"\"stages\": [" + string.Concat(stages) + "{\"area\": \"Score Attack\"");
			// Grants the owned items the tests rely on: wide shot level 2, the shield and health
			// options and the power engine.
			StartAs(server.Replace("\"wide\": 0", "\"wide\": 2").Replace("\"shield\": 0", "\"shield\": 1")
				.Replace("\"health\": 0", "\"health\": 1").Replace("\"power\": 0", "\"power\": 1"));
			GSServer.SetEvent("STAGE_START", "{\"scriptData\": {\"playTimes\": 1}}");
			GSServer.SetEvent("UPDATE_COLLECTION", "{\"scriptData\": {}}");
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "call GameGui/HomeUIState PushAreasPanel " + area, "wait 1");
		}

		/// <summary>Taps the stage list's row i (the rows share one name) and then the start button.</summary>
		string StartStage(int row)
		{
			// The rows share one name, so a path can't pick one; the button's click delegates are
			// run directly instead of a tap.
			EventDelegate.Execute(Row(row).GetComponent<UIButton>().onClick);
			return Do("tap GameGui/AreaUIState/Start", "wait 0.5");
		}

		StageUI Row(int i)
		{
			// Index follows hierarchy order, which J37 shows is the order the area's stages were
			// given.
			return S.Find("GameGui/AreaUIState/scrollView").GetComponentsInChildren<StageUI>()[i];
		}

		bool Shown(string path)
		{
			return S.Find(path).activeInHierarchy;
		}

		string Label(string path)
		{
			return Get<UILabel>(path).text;
		}

		/// <summary>Taps through the dialogue until done holds.</summary>
		void TapStory(Func<bool> done)
		{
			// At most 200 taps 0.3 seconds apart, about a minute, before the assertion reports
			// that the condition never held.
			for (int i = 0; i < 200 && !done(); i++)
				Do("tap GameGui/DialogPanel", "wait 0.3");
			Assert.True(done());
		}

		[Fact]
		public void J37_AreaListsItsStagesAndOnlyAnOpenStageStarts()
		{
			// Area 1 has three stages and only 1-01 is cleared; the area-2 stage must not be
			// listed.
			OpenArea("1", Stage("1", "01", true, FirstAndThird), Stage("1", "02"), Stage("1", "03"), Stage("2", "01"));
			string shown = Do("show");
			Assert.Contains("GameGui/AreaUIState/areaNameLabel: Area 1", shown);
			Assert.Equal(new[] { "1 - 1", "1 - 2", "1 - 3" }, Regex.Matches(shown, @"nameLabel: (.*)").Select(m => m.Groups[1].Value));
			Assert.Contains("StageUI(Clone)/staminaValue: 1", shown);
			Transform first = Row(0).transform;
			// Stage 1-01's stars [true, false, true] map to star0..star2, and the empty-star
			// object shows for the missing one.
			Assert.Equal(new[] { true, false, true }, new[] { "star0", "star1", "star2" }.Select(s => first.Find(s).gameObject.activeSelf));
			Assert.True(first.Find("nonStar1").gameObject.activeSelf);

			// Row 2 is 1-03, locked because 1-02 isn't cleared: the locked image shows and the
			// list stays on top.
			StartStage(2);
			Assert.Equal("lockedSprite", Get<SpriteRenderer>("GameGui/AreaUIState/stageImage").sprite.name);
			Assert.EndsWith("AreaUIState*", Panels().TrimEnd());

			// Row 1 is 1-02, open because 1-01 is cleared. Area 1 stage 02 loads level stage12 and
			// costs 1 stamina.
			StartStage(1);
			Assert.Equal("Stage1", Get<SpriteRenderer>("GameGui/AreaUIState/stageImage").sprite.name);
			Assert.EndsWith("StageUIState*", Panels().TrimEnd());
			Assert.Equal("stage12", MapLoader.LevelName);
			Assert.Equal(1, ResultUIState.minusStamina);
			Assert.False(IntermissionUIState.canShoot);
		}

		[Fact]
		public void J38_StageSetupShowsTitleStarsAndLoadoutAndOfflineAlerts()
		{
			OpenArea("1", Stage("1", "01", true, FirstAndThird));
			// Score attack's stage setup hides the first star object; a stage's setup shows it again.
			Do("call GameGui/HomeUIState PushScoreAttack", "wait 1", "tap GameGui/LeaderboardUIState/CheckedStamina", "wait 1");
			Assert.Equal("スコアアタック", Label("GameGui/StageUIState/stageNameLabel"));
			Assert.False(Shown("GameGui/StageUIState/star0"));
			Do("call GameGui/HomeUIState PushAreasPanel 1", "wait 1");
			StartStage(0);
			Assert.True(Shown("GameGui/StageUIState/star0"));
			Assert.Equal("AREA 1  ステージ 1", Label("GameGui/StageUIState/stageNameLabel"));
			// In a stage's setup the same stars map to star1..star3.
			Assert.Equal(new[] { true, false, true }, new[] { "star1", "star2", "star3" }.Select(s => Shown("GameGui/StageUIState/" + s)));
			Assert.Equal("祓え串・単 Lv1", Label("GameGui/StageUIState/weaponLabel"));
			Assert.Equal("飛天力・鷹", Label("GameGui/StageUIState/jumpLabel"));
			// Tutorial stage: no shooting, so weapon and option can't be changed.
			Assert.Contains("texture0 is disabled", Do("tap GameGui/StageUIState/texture0"));
			Assert.True(Shown("GameGui/StageUIState/block0"));

			// With the server unavailable, opening the setup again puts an alert over the stack,
			// and its Ok returns to the area list.
			GSServer.SetAvailable(false);
			Do("tap GameGui/StageUIState/Back", "call GameGui PushPanel StageUIState");
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			Do("tap GameGui/AlertPanel/Ok");
			Assert.EndsWith("AreaUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J39_J40_WeaponAndOptionChoicesAreStoredAndUnownedOnesLocked()
		{
			OpenArea("1", Stage("1", "01", true), Stage("1", "06"));
			StartStage(1);
			// Options reads 4 after sign-in; choosing health later stores 6.
			Assert.Equal(4, PlayerPrefs.GetInt("Options"));
			Do("tap GameGui/StageUIState/texture0");
			Assert.EndsWith("SelectWeaponUIState*", Panels().TrimEnd());
			// Double shot isn't owned, so its button is disabled and shows a lock. The owned wide
			// shot is stored as weapon 2 and closes the picker.
			Assert.Contains("doubleBtn is disabled", Do("tap GameGui/SelectWeaponUIState/doubleBtn"));
			Assert.True(Shown("GameGui/SelectWeaponUIState/lockDouble"));
			Do("tap GameGui/SelectWeaponUIState/wideBtn");
			Assert.Equal(2, PlayerPrefs.GetInt("Weapon"));
			Assert.EndsWith("StageUIState*", Panels().TrimEnd());
			Assert.EndsWith(" Lv2", Label("GameGui/StageUIState/weaponLabel"));

			Do("tap GameGui/StageUIState/texture1");
			Assert.True(Shown("GameGui/GameOptionsUIState/sprite4"));
			// Magnet isn't owned but health is, so choosing health stores 6 and names it in the
			// setup.
			Assert.Contains("ItemMagnetBtn is disabled", Do("tap GameGui/GameOptionsUIState/ItemMagnetBtn"));
			Do("tap GameGui/GameOptionsUIState/HealthRegenBtn");
			Assert.Equal(6, PlayerPrefs.GetInt("Options"));
			Assert.Equal(Language.Get("txt_option_health", "UIStrings"), Label("GameGui/StageUIState/optionsLabel"));
		}

		[Fact]
		public void J41_JumpEngineStoresTheServerShoeValuesUnderTheirOwnKeysAndTheRunUsesThem()
		{
			OpenArea("1", Stage("1", "01"));
			StartStage(0);
			Do("tap GameGui/StageUIState/texture2");
			Assert.True(Shown("GameGui/JumpEngineUIState/sprite2"));
			Assert.Contains("MiniumJumpBtn is disabled", Do("tap GameGui/JumpEngineUIState/MiniumJumpBtn"));
			Do("tap GameGui/JumpEngineUIState/NormalJumpBtn");
			// normalJumpEngineShoes: a jump 1, b drift -0.8, c dash 12, d gravity 1.8.
			Assert.Equal(new[] { 1f, -0.8f, 12f, 1.8f }, new[] { "JumpEngine", "DriftForceEngine", "DashLengthEngine", "GravityEngine" }.Select(k => PlayerPrefs.GetFloat(k)));
			Assert.Equal("飛天力・隼", Label("GameGui/StageUIState/jumpLabel"));

			Do("tap GameGui/StageUIState/Start");
			SROptions o = SROptions.Current;
			// The run's settings read back the same four values the engine choice stored.
			Assert.Equal(new[] { 1f, -0.8f, 12f, 1.8f }, new[] { o.PowerJump, o.DrifForce, o.DashForce, o.GravityForce });
		}

		[Fact]
		public void J42_StoryPlaysBeforeTheStageThenAfterItReturnsToTheAreaList()
		{
			OpenArea("1", Stage("1", "01", true), Stage("1", "02"));
			StartStage(1);
			string sent = Do("tap GameGui/StageUIState/Start", "wait 0.5");
			// Stage start reports the area, stage and stamina cost from the Stage fragment.
			Assert.Contains("\"eventKey\":\"STAGE_START\",\"SC_REQ_DATA\":{\"area\":\"1\",\"stage\":\"02\",\"stamina\":1}", sent);
			// Dialogue opens on the stage's B00 scenario row, and the intermission start button
			// stays hidden until the dialogue ends.
			Assert.Equal(Google2u.Scenario.Instance.GetRow("STAGE_01_02_B00")._TEXT, Label("GameGui/DialogPanel/textLabel"));
			Assert.False(Shown("GameGui/IntermissionUIState/startButton"));
			TapStory(() => Shown("GameGui/IntermissionUIState/startButton"));
			Assert.False(Shown("GameGui/DialogPanel"));
			Assert.False(Shown("GameGui/IntermissionUIState/mainBG"));

			// The run is cleared: ResultUIState hands back to the story.
			ResultUIState.isClear = true;
			// With isClear set, the intermission plays the stage's A00 rows, whose speaker,
			// background and character side are checked.
			Do("call GameGui/ResultUIState PushIntermissionPanel", "wait 0.5");
			Google2u.ScenarioRow first = Google2u.Scenario.Instance.GetRow("STAGE_01_02_A00");
			Assert.Equal(first._CHARACTER, Label("GameGui/DialogPanel/namePlate/nameLabel"));
			Assert.Equal("Background1", Get<UITexture>("GameGui/DialogPanel/background").mainTexture.name);
			Assert.Equal(first._CHARACTER_FILENAME, Get<UITexture>("GameGui/DialogPanel/" + (first._CHARACTER_SIDE == "RIGHT" ? "right" : "left") + "Character").mainTexture.name);
			// Tapping through the after-stage dialogue ends at the area list with the home
			// background scene.
			TapStory(() => Panels().TrimEnd().EndsWith("AreaUIState*"));
			Assert.Contains("scene: JapanBackground", Do("show"));
		}

		[Fact]
		public void J44_AllStarsAfterTheLastStageShowTheHappyEndingThenTheTitle()
		{
			// Thirteen area-5 stages with all stars, all cleared except the last; row 12 is that
			// last stage, which marks the run as final.
			string[] stages = Enumerable.Range(1, 13).Select(i => Stage("5", i.ToString("00"), i < 13, "[true, true, true]")).ToArray();
			OpenArea("5", stages);
			StartStage(12);
			Assert.True(IntermissionUIState.isFinal);
			Do("tap GameGui/StageUIState/Start", "wait 1");
			Assert.True(Shown("GameGui/IntermissionUIState/startButton"));

			ResultUIState.isClear = true;
			Do("call GameGui/ResultUIState PushIntermissionPanel", "wait 0.5");
			// A cleared final run switches to the happy-ending music and the END2 dialogue.
			Assert.Equal("HappyEnd", SoundManager.Instance.BackgroundSoundSource.clip.name);
			Assert.Equal(Google2u.Scenario.Instance.GetRow("STAGE_05_END2_A00")._TEXT, Label("GameGui/DialogPanel/textLabel"));
			// After the white flash the next line clears it, and waits for the tap.
			Do("tap GameGui/DialogPanel", "wait 6");
			Assert.Equal(Google2u.Scenario.Instance.GetRow("STAGE_05_END2_A02")._TEXT, Label("GameGui/DialogPanel/textLabel"));
			Assert.Equal(0f, Get<UITexture>("GameGui/DialogPanel/whiteout").alpha);
			TapStory(() => Panels().TrimEnd().EndsWith("ClearGamePanel*"));
			Assert.True(Shown("GameGui/ClearGamePanel/ClearImage2"));
			// The advance button is still hidden after 19.5 seconds and can be tapped one second
			// later, which returns to the title.
			Do("wait 19.5");
			Assert.False(Shown("GameGui/ClearGamePanel/AdvanceBtn"));
			Do("wait 1", "tap GameGui/ClearGamePanel/AdvanceBtn");
			Assert.Contains("TitleUIState*", Panels());
		}
	}
}
