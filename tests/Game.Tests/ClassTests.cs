/*
 * Checks the rules of the project's own classes: the GameGui panel stack, AlertPanel answers,
 * Health damage and death, StateManager switching, ResourceGenerator regeneration and the online
 * check. Most tests build objects directly after Engine.Reset, so each starts from an empty scene.
 * The AlertPanel and CheckIfOnline tests boot to the title first because they need the real GUI
 * and server.
 */
using System.Collections.Generic;
using GameSparks.Core;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Rules of the project's own classes that the jobs rest on.
	/// </summary>
	public class ClassTests : GameTest
	{
		/// <summary>
		/// A state that only counts OnEnter and OnExit calls, so each StateManager transition can
		/// be checked by its counts.
		/// </summary>
		class Probe : MonoBehaviour, IState
		{
			public int enters, exits;
			public void OnEnter(Dictionary<string, object> parameters) { enters++; }
			public void OnExit() { exits++; }
		}

		/// <summary>
		/// Gives each name an inactive AnimatedPanel child registered in gui.panels, so any panel
		/// shown later was shown by a push.
		/// </summary>
		static GameGui NewGui(params string[] names)
		{
			Engine.Reset();
			GameGui gui = new GameObject("GameGui").AddComponent<GameGui>();
			foreach (string name in names)
			{
				GameObject go = new GameObject(name);
				go.transform.SetParent(gui.transform);
				go.SetActive(false);
				gui.panels.Add(go.AddComponent<AnimatedPanel>());
			}
			return gui;
		}

		/// <summary>
		/// GetPanel returns null for an unknown name, so this throws if the name is not among the
		/// built panels.
		/// </summary>
		static bool Shown(GameGui gui, string name)
		{
			return gui.GetPanel(name).gameObject.activeSelf;
		}

		[Fact]
		public void PanelStack_PushHidesTheCoveredPanelPopReshowsItAndRepushMovesToTop()
		{
			GameGui gui = NewGui("Home", "Shop");
			gui.PushPanel("Home");
			gui.PushPanel("Shop");
			Assert.False(Shown(gui, "Home"));
			Assert.True(Shown(gui, "Shop"));
			// Pushing Shop hides Home, which is kept as lastPanel so a pop can bring it back.
			Assert.Equal("Home", gui.lastPanel.name);

			// Pushing Home again moves it to the top instead of adding a second entry: current is
			// Home, last is Shop and Shop is hidden.
			gui.PushPanel("Home");
			Assert.Equal("Home", gui.currentPanel.name);
			Assert.Equal("Shop", gui.lastPanel.name);
			Assert.False(Shown(gui, "Shop"));

			gui.PopPanel();
			Assert.Equal("Shop", gui.currentPanel.name);
			Assert.True(Shown(gui, "Shop"));
			// Popping by name removes Shop, which leaves the stack empty and currentPanel null.
			gui.PopPanel("Shop");
			Assert.Null(gui.currentPanel);
			Assert.False(Shown(gui, "Shop"));
		}

		[Fact]
		public void PanelStack_UnknownNameFindsNoPanelAndPushesNothing()
		{
			GameGui gui = NewGui("Home");
			gui.PushPanel("Home");
			Assert.Null(gui.GetPanel("Nope"));
			// An unknown name changes nothing: Home stays current and shown.
			gui.PushPanel("Nope");
			Assert.Equal("Home", gui.currentPanel.name);
			Assert.True(Shown(gui, "Home"));
		}

		[Fact]
		public void AlertPanel_OkAndCancelAnswerTrueAndFalseAndCancelShowsOnlyWithAddSpecial()
		{
			BootToTitle();
			List<bool> answers = new List<bool>();
			// This callback would add false on an Ok; the single true after one Ok shows the
			// second Show replaced it, so it is never called.
			AlertPanel.Show("first", ok => answers.Add(!ok), false, false);
			AlertPanel.Show("plain", answers.Add, false, false);
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			// With the last two arguments false the cancel button is hidden and tapping it does
			// nothing.
			Assert.Contains("is not shown", Do("tap GameGui/AlertPanel/cancelButton"));
			Do("tap GameGui/AlertPanel/Ok");
			Assert.Equal(new[] { true }, answers);
			Assert.DoesNotContain("AlertPanel", Do("show"));

			// With both flags true, cancel is shown, answers false and hides the alert.
			AlertPanel.Show("retry?", answers.Add, true, true);
			Do("tap GameGui/AlertPanel/cancelButton");
			Assert.Equal(new[] { true, false }, answers);
			Assert.False(S.Find("GameGui/AlertPanel").activeSelf);
		}

		[Fact]
		public void Health_DamageRulesAddedHealthFirstAndDeathRaisedOnce()
		{
			Engine.Reset();
			Health health = new GameObject("Player").AddComponent<Health>();
			int deaths = 0;
			health.OnDeath.AddListener(() => deaths++);

			// x2Heal adds a second 100 that is spent first: 150 damage leaves currentHealth 50.
			health.x2Heal();
			health.Damage(150);
			Assert.Equal(50, health.currentHealth);
			health.IsInvulnerable = true;
			health.Damage(50);
			Assert.Equal(50, health.currentHealth);
			health.IsInvulnerable = false;
			// 80 damage from 50 kills and clamps health to 0; the later Damage, Kill and Heal
			// leave it at 0 and raise OnDeath no more.
			health.Damage(80);
			Assert.True(health.IsDead);
			health.Damage(10);
			health.Kill();
			health.Heal(30);
			Assert.Equal(1, deaths);
			Assert.Equal(0, health.currentHealth);

			// FullHeal is the only way back, restoring 100 and clearing IsDead.
			health.FullHeal();
			Assert.Equal(100, health.currentHealth);
			Assert.False(health.IsDead);
		}

		[Fact]
		public void StateManager_OnlyTheNamedStateIsActiveWithExitAndEnterCalled()
		{
			Engine.Reset();
			StateManager weapons = new GameObject("Weapons").AddComponent<StateManager>();
			// Each probe is a named child of the manager, which finds its states by child name.
			Probe P(string name)
			{
				GameObject go = new GameObject(name);
				go.transform.SetParent(weapons.transform);
				return go.AddComponent<Probe>();
			}
			Probe normal = P("NormalShot"), wide = P("WideShot");

			weapons.ChangeState("NormalShot");
			Assert.True(normal.gameObject.activeSelf);
			Assert.False(wide.gameObject.activeSelf);
			weapons.ChangeState("WideShot");
			Assert.False(normal.gameObject.activeSelf);
			Assert.True(wide.gameObject.activeSelf);
			// NormalShot was entered and left once, WideShot entered once and not yet left.
			Assert.Equal((1, 1), (normal.enters, normal.exits));
			Assert.Equal((1, 0), (wide.enters, wide.exits));

			// An unknown name still exits and hides the current state, then leaves current null.
			weapons.ChangeState("Unknown");
			Assert.False(wide.gameObject.activeSelf);
			Assert.Equal(1, wide.exits);
			Assert.Null(weapons.current);
		}

		[Fact]
		public void ResourceGenerator_RegainsAPointPerPeriodUpToTheMaxAndCountsDownToTheNext()
		{
			Engine.Reset();
			GameObject game = new GameObject("Game");
			// The object stays inactive while key and secondsPerPoint are set, so both are in
			// place before the component becomes active.
			game.SetActive(false);
			ResourceGenerator stamina = game.AddComponent<ResourceGenerator>();
			SceneLoader.Set(stamina, "key", "Stamina");
			SceneLoader.Set(stamina, "secondsPerPoint", 2f);
			game.SetActive(true);
			stamina.Value = 5;
			Engine.Run(1);
			// Dropping below the cap starts a full 2 s period, read here through the static lookup
			// by key.
			stamina.Value = 3;
			Assert.Equal(2f, ResourceGenerator.Get("Stamina").TimeTillNext);

			// After 1 s the value is still 3 with about 1 s left; 1.1 s more gives 4; 6 s more
			// would add 3 points but the value stops at the cap of 5.
			Engine.Run(1);
			Assert.Equal(3, stamina.Value);
			Assert.InRange(stamina.TimeTillNext, 0.9f, 1.1f);
			Engine.Run(1.1f);
			Assert.Equal(4, stamina.Value);
			Engine.Run(6);
			Assert.Equal(5, stamina.Value);
		}

		[Fact]
		public void CheckIfOnline_PushesThePanelOnlineAndOffersARetryOffline()
		{
			BootToTitle();
			// Online, the named panel is pushed straight away.
			GSConnectionTests.instance.CheckIfOnline("TransferDataUIState");
			Do("wait 1");
			Assert.Equal("TransferDataUIState", GameGui.instance.currentPanel.name);

			GSServer.SetAvailable(false);
			// Offline, an alert is shown instead and the panel is not pushed; Ok retries once the
			// server is back.
			GSConnectionTests.instance.CheckIfOnline("LoadDataUIState");
			Do("wait 1");
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			Assert.DoesNotContain("LoadDataUIState", Panels());
			GSServer.SetAvailable(true);
			Do("tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.Equal("LoadDataUIState", GameGui.instance.currentPanel.name);

			// When the check answers with an error, cancelling the alert leaves the title on top.
			GSServer.SetEvent("CHECK_ONLINE", "{\"error\": {}}");
			GSConnectionTests.instance.CheckIfOnline("NewsUIState");
			Do("wait 1", "tap GameGui/AlertPanel/cancelButton", "wait 1");
			Assert.Equal("TitleUIState", GameGui.instance.currentPanel.name);
		}
	}
}
