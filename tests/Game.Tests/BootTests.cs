/*
 * Drives the boot path through the test host: the first-run terms, sign-in and the stored account,
 * loading player data, the update answer, the title tap and maintenance mode. Each test starts the
 * game, moves simulated time on with "wait" commands and checks panels, PlayerPrefs and the host's
 * side effects. Server answers for an event are swapped with GSServer.SetEvent before the wait
 * that lets the request run.
 */
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests : GameTest
	{
		[Fact]
		public void J01_FirstRunShowsTermsAcceptingLoadsStartAndSecondRunSkipsThem()
		{
			Start();
			Do("wait 9");
			Assert.Contains("TermOfUseUIState*", Panels());
			// hasPlayed stays unset until the terms are accepted, so the Start level must not load
			// yet.
			Assert.False(PlayerPrefs.HasKey("hasPlayed"));
			// Accept both plays the opening movie and, as the next assert shows, stores hasPlayed
			// as 1.
			Assert.Contains("PlayFullScreenMovie: opening.mp4", Do("tap SplashSceneGui/TermOfUseUIState/Accept"));
			Assert.Equal(1, PlayerPrefs.GetInt("hasPlayed"));
			Do("wait 1");
			Assert.Equal("Start", Application.loadedLevelName);

			// hasPlayed is now 1, so this second start must reach Start without showing the terms.
			Start();
			Do("wait 9");
			Assert.Equal("Start", Application.loadedLevelName);
		}

		[Fact]
		public void J03_SignInCreatesTheAccountAndStoresItsNameAndPassword()
		{
			BootToTitle();
			Assert.Equal("player1", PlayerPrefs.GetString("UserName"));
			// The stored password must be exactly eight lowercase letters or digits.
			Assert.Matches("^[a-z0-9]{8}$", PlayerPrefs.GetString("Password"));
			Assert.Contains("readyPanel*", Panels());

			// The next start signs in with the stored account, without a new device account.
			Start("Start", WithUser("player1", PlayerPrefs.GetString("Password"), ""));
			// Making GENERATE_USERNAME fail means reaching readyPanel proves this start signed in
			// with the stored account instead of creating a new one.
			GSServer.SetEvent("GENERATE_USERNAME", "{\"error\": {}}");
			Do("wait 3");
			Assert.Contains("readyPanel*", Panels());
		}

		[Fact]
		public void J03_WrongStoredPasswordGoesToTheLoginOptions()
		{
			// The server knows the password "right" while the device holds "wrong", so sign-in
			// fails.
			StartAs(WithUser("ann", "right", ""), "wrong");
			Do("wait 3");
			// Panels() lists the top panel last, after trailing whitespace is trimmed.
			Assert.EndsWith("LoginOptionsUIState*", Panels().TrimEnd());
			Assert.False(GS.Authenticated);
		}

		[Fact]
		public void J04_PlayerDataFillsThePlayerAndThePrefs()
		{
			Start("Start", SampleServer.Replace("\"lua\": 0", "\"lua\": 120"));
			Do("wait 3");
			Assert.Equal(120, PlayerPrefs.GetInt("Lua"));
			Assert.Equal(5, ResourceGenerator.Get("Stamina").Value);
			Assert.NotEmpty(PlayerData.allStages);
			Assert.NotEmpty(PlayerData.allSettingsProfiles);
			Assert.Contains("readyPanel*", Panels());
		}

		[Fact]
		public void J04_UpdateAnswerOpensTheStoreUrl()
		{
			Start("Start");
			// An "Update" result makes the game show an alert whose Ok opens the URL from the same
			// answer.
			GSServer.SetEvent("LOGIN_CHECK", "{\"scriptData\": {\"result\": \"Update\", \"url\": \"http://store.example/app\"}}");
			Do("wait 3");
			Assert.Contains("over the stack: AlertPanel", Do("show"));
			Assert.Contains("OpenURL: http://store.example/app", Do("tap GameGui/AlertPanel/Ok"));
		}

		[Fact]
		public void J05_TapOnTitleGoesToDisplayNameOrHome()
		{
			BootToTitle();
			Do("tap GameGui/TitleUIState/Tap", "wait 1");
			Assert.EndsWith("ConfirmDisplayNameUIState*", Panels().TrimEnd());

			// The freshly created account above goes to ConfirmDisplayName; this account has
			// "Taro" as its third WithUser value and goes straight Home.
			StartAs(WithUser("ann", "pw", "Taro"));
			Do("wait 3");
			Do("tap GameGui/TitleUIState/Tap", "wait 1");
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J07_MaintenanceModeShowsTheOverlayAndRestoresAfterwards()
		{
			BootToTitle();
			Assert.Equal(0f, MMode.instance.Panel.alpha);
			// The two answers are used in turn: the first check reports maintenance, the next one
			// ends it, so each 10 s wait covers one check.
			GSServer.SetEvent("CHECK_ONLINE", "[{\"scriptData\": {\"MMode\": \"true\"}}, {\"scriptData\": {\"MMode\": \"false\"}}]");
			Do("wait 10");
			Assert.Equal(1f, MMode.instance.Panel.alpha);
			Assert.Equal(0f, SoundManager.Instance.BackgroundSoundSource.volume);
			Do("wait 10");
			Assert.Equal(0f, MMode.instance.Panel.alpha);
			Assert.Equal(1f, SoundManager.Instance.BackgroundSoundSource.volume);
		}
	}
}
