/*
 * Drives the home screen and the panels it opens through the host's text commands, one test per
 * behaviour. Each test boots a session signed in as the account ann (display name Taro), changes
 * the sample server's JSON or its scripted event answers, then taps or calls objects by their
 * scene path. Checks read the printed request log, UI label text, object visibility and
 * PlayerPrefs. Scripted answers set with GSServer.SetEvent must be in place before the command
 * that sends the request, since they shape the reply to that request.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HomeTests : GameTest
	{
		const string Home = "GameGui/HomeUIState/";
		const string TwoPresents = "{\"scriptData\": {\"numberOfPresents\": 2, \"presents\": ["
			+ "{\"itemType\": \"Lua\", \"message\": \"login bonus\", \"quantity\": 100, \"_id\": {\"$oid\": \"p1\"}, \"timestamp\": 1700000000},"
			+ "{\"itemType\": \"Sky Gem\", \"message\": \"ad\", \"quantity\": 5, \"_id\": {\"$oid\": \"p2\"}, \"timestamp\": 1700003600}]}}";

		/// <summary>Signs in as Taro, taps the title and returns what the boot printed.</summary>
		string BootToHome(string server = null)
		{
			StartAs(server ?? WithUser("ann", "pw", "Taro"));
			return Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1");
		}

		/// <summary>
		/// Matches one server setting from its shortCode up to its wholeNumber. Because [^}]*
		/// cannot cross a closing brace, the match stays inside that setting's object. Only the
		/// digits are replaced, so "wholeNumber": 1 becomes "wholeNumber": 500 for a value of 500.
		/// </summary>
		static string Setting(string server, string shortCode, int wholeNumber)
		{
			// The group is written as ${1} and not $1, since $1 followed directly by 500 would be
			// read as group 1500.
			return Regex.Replace(server, "(\"shortCode\": \"" + shortCode + "\",[^}]*\"wholeNumber\": )\\d+", "${1}" + wholeNumber);
		}

		string Text(string path)
		{
			return Get<UILabel>(path).text;
		}

		/// <summary>
		/// activeInHierarchy counts an object under an inactive parent as hidden, even when the
		/// object itself is active.
		/// </summary>
		bool Shown(string path)
		{
			return S.Find(path).activeInHierarchy;
		}

		[Fact]
		public void J14_HomeShowsNameBalancesStaminaRankBoostsAndBadges()
		{
			// The edit depends on the sample server holding these balance fields in exactly this
			// order and spacing; if it does not, Replace changes nothing and the label checks
			// fail.
			BootToHome(WithUser("ann", "pw", "Taro").Replace("\"lua\": 0, \"Gem\": 0, \"gems_present\": 0, \"Exp\": 0, \"numberOfPresents\": 0",
				"\"lua\": 1234, \"Gem\": 7, \"gems_present\": 3, \"Exp\": 300, \"numberOfPresents\": 2").Replace("\"boost2xLuaTime\": 0", "\"boost2xLuaTime\": 3600"));
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
			Assert.Equal("Taro", Text(Home + "userNameLabel"));
			// Balances are zero-padded to five digits, so 1234 shows as 01234.
			Assert.Equal("01234", Text(Home + "luaLabel"));
			// The gem label adds Gem and gems_present together: 7 + 3 = 10, shown as 00010.
			Assert.Equal("00010", Text(Home + "gemLabel"));
			Assert.Equal("6", Text(Home + "rankLabel"));
			Assert.Equal("5/5", Text(Home + "staminaBarLabel"));
			Assert.Equal("06:00", Text(Home + "staminaTimerLabel"));
			// 3600 seconds of boost counts down during the boot's waits, so the label reads 00:59
			// with seconds in the fifties.
			Assert.Matches("^00:59:5\\d$", Text(Home + "boost2xLuaObject/boost2xLuaTimerLabel"));
			Assert.False(Shown(Home + "boost2xHealthObject"));
			Assert.True(Shown(Home + "newPresentIcon"));
			Assert.True(Shown(Home + "newNewsIcon"));

			// A spent stamina point shows the refill countdown.
			ResourceGenerator.Get("Stamina").Value = 4;
			Do("wait 1");
			// Checking only the pattern keeps the test independent of how many seconds of the
			// refill have already passed.
			Assert.Matches("^0\\d:\\d\\d$", Text(Home + "staminaTimerLabel"));
			Assert.NotEqual("06:00", Text(Home + "staminaTimerLabel"));
		}

		[Fact]
		public void J14_AHomeButtonOpensItsPanel()
		{
			BootToHome();
			Do("tap " + Home + "PushShopPanel", "wait 1");
			Assert.Contains("ShopUIState*", Panels());
		}

		[Fact]
		public void J15_HomeShowsALineOfTheAreaWithItsSpeakersPicture()
		{
			BootToHome();
			// The speech and sprite are read for area 1 as the boot leaves them, then again after
			// SpeechDisplay is called for area 5.
			HomeUIState home = HomeUIState.instance;
			foreach (int area in new[] { 1, 5 })
			{
				if (area == 5)
					Do("call GameGui/HomeUIState SpeechDisplay 5");
				// The label text is "Speech " followed by the line's index, so cutting the prefix
				// off leaves the index.
				int line = int.Parse(Text(Home + "characterLabel").Substring("Speech ".Length));
				// Area 1 must pick a line from 0 to 13 and area 5 one from 49 to 55; the sprite
				// name at that same index must match.
				Assert.InRange(line, area == 1 ? 0 : 49, area == 1 ? 13 : 55);
				Assert.Equal(home.listCharacterSpeech[line], Get<SpriteRenderer>(Home + "characterSprite").sprite.name);
			}
		}

		[Fact]
		public void J16_NewsFollowsRemoveStageItsBadgeClearsOnceReadAndItsPageOpens()
		{
			string boot = BootToHome();
			// The NEWS request must appear after the REMOVE_STAGE request in the boot's output,
			// not only somewhere in it.
			int removed = boot.IndexOf("\"eventKey\":\"REMOVE_STAGE\"");
			Assert.True(removed > 0 && boot.IndexOf("\"eventKey\":\"NEWS\"", removed) > removed);
			Assert.True(Shown(Home + "newNewsIcon"));

			Assert.Contains("UniWebView: show https://google.com", Do("tap " + Home + "PushNewsPanel"));
			// The id of the news item read comes from the sample server's news answer.
			Assert.Equal("n1", GameGui.NewsID);
			Do("tap GameGui/NewsUIState/Back", "wait 1");
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
			Assert.False(Shown(Home + "newNewsIcon"));

			// The page opens again on the next visit.
			Assert.Contains("UniWebView: show", Do("tap " + Home + "PushNewsPanel"));
		}

		[Fact]
		public void J16_WithNoNewsThePageStillOpens()
		{
			StartAs(WithUser("ann", "pw", "Taro"));
			// Set before the wait so that the boot's own NEWS request gets the empty list.
			GSServer.SetEvent("NEWS", "{\"scriptData\": {\"news\": []}}");
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1");
			Assert.False(Shown(Home + "newNewsIcon"));
			Assert.Contains("UniWebView: show https://google.com", Do("tap " + Home + "PushNewsPanel"));
			// With no news, no id is stored and the page still opens.
			Assert.Equal("", GameGui.NewsID);
		}

		[Fact]
		public void J17_AcceptingPresentsSendsThemCreditsThemAndEndsWithTheNoGiftLabel()
		{
			// gems_present starts at 3, so accepting the 5-gem present must leave 8.
			BootToHome(WithUser("ann", "pw", "Taro").Replace("\"gems_present\": 0", "\"gems_present\": 3"));
			GSServer.SetEvent("GET_PRESENTS", TwoPresents);
			GSServer.SetEvent("ACCEPT_PRESENT", "{\"scriptData\": {}}");
			Do("tap " + Home + "PushPresentsPanel", "wait 1");
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("PresentsUI").Length);
			// The first row the path finds is expected to be the Sky Gem present, p2.
			Assert.Equal("天空石 5", Text("GameGui/PresentsUIState/grid/PresentUI(Clone)/typeLabel"));

			string sent = Do("tap GameGui/PresentsUIState/grid/PresentUI(Clone)/Accept", "wait 1");
			// The accepted row's id, item type and quantity go to the server as the request data.
			Assert.Contains("\"eventKey\":\"ACCEPT_PRESENT\",\"SC_REQ_DATA\":{\"presentID\":\"p2\",\"itemType\":\"Sky Gem\",\"quantity\":5}", sent);
			Assert.Equal(8, PlayerPrefs.GetInt("gems_present"));
			Assert.False(Shown("GameGui/PresentsUIState/noPresentLabel"));
			int lua = PlayerPrefs.GetInt("Lua");
			Do("tap GameGui/PresentsUIState/grid/PresentUI(Clone)/Accept", "wait 1");
			// The Lua present credits its quantity of 100 onto the stored Lua balance.
			Assert.Equal(lua + 100, PlayerPrefs.GetInt("Lua"));
			Assert.Empty(GameObject.FindGameObjectsWithTag("PresentsUI"));
			Assert.True(Shown("GameGui/PresentsUIState/noPresentLabel"));
		}

		[Fact]
		public void J17_NoPresentsShowsTheLabelAndAFailedAcceptKeepsTheRowAndRetries()
		{
			BootToHome();
			Do("tap " + Home + "PushPresentsPanel", "wait 1");
			Assert.True(Shown("GameGui/PresentsUIState/noPresentLabel"));
			Do("tap GameGui/PresentsUIState/Back", "wait 1");

			GSServer.SetEvent("GET_PRESENTS", TwoPresents);
			// An array answer scripts successive replies: the first accept gets the error, the
			// retry gets success.
			GSServer.SetEvent("ACCEPT_PRESENT", "[{\"error\": {\"present\": \"busy\"}}, {\"scriptData\": {}}]");
			Do("tap " + Home + "PushPresentsPanel", "wait 1");
			Assert.False(Shown("GameGui/PresentsUIState/noPresentLabel"));
			Do("tap GameGui/PresentsUIState/grid/PresentUI(Clone)/Accept", "wait 1");
			// After the failure nothing is credited and both rows stay.
			Assert.Equal(0, PlayerPrefs.GetInt("gems_present"));
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("PresentsUI").Length);
			// Ok on the error alert sends the accept again; the second answer succeeds, crediting
			// 5 gems and removing one row.
			Assert.Contains("ACCEPT_PRESENT", Do("tap GameGui/AlertPanel/Ok", "wait 1"));
			Assert.Equal(5, PlayerPrefs.GetInt("gems_present"));
			Assert.Single(GameObject.FindGameObjectsWithTag("PresentsUI"));
		}

		[Fact]
		public void J18_EachSignInSendsTheLoginBonusWhichShowsAsAPresent()
		{
			// One present on the server lights the present badge once home is shown.
			string server = WithUser("ann", "pw", "Taro").Replace("\"numberOfPresents\": 0", "\"numberOfPresents\": 1");
			Assert.Contains("\"eventKey\":\"LOGIN_BONUS\"", BootToHome(server));
			Assert.True(Shown(Home + "newPresentIcon"));
			GSServer.SetEvent("GET_PRESENTS", "{\"scriptData\": {\"numberOfPresents\": 1, \"presents\": "
				+ "[{\"itemType\": \"Lua\", \"message\": \"login bonus\", \"quantity\": 50, \"_id\": {\"$oid\": \"b1\"}, \"timestamp\": 1700000000}]}}");
			Do("tap " + Home + "PushPresentsPanel", "wait 1");
			Assert.Equal("ルーア 50", Text("GameGui/PresentsUIState/grid/PresentUI(Clone)/typeLabel"));
			Assert.Equal(Language.Get("txt_presents_loginbonus", "UIStrings"), Get<UILabel>("GameGui/PresentsUIState/grid/PresentUI(Clone)/messageLabel").text);

			// A second sign-in with the same server must send the bonus request again.
			Start("Start", server);
			Assert.Contains("\"eventKey\":\"LOGIN_BONUS\"", Do("wait 3"));
		}

		[Fact]
		public void J19_WatchingTheAdSendsBothRewardsAndUsesOneOfTheDailyViews()
		{
			string server = WithUser("ann", "pw", "Taro");
			// Sets the Lua reward to 500, the gem reward to 2 and the daily view limit to 3.
			server = Setting(Setting(Setting(server, "WatchAdsToGetRuwaReward", 500), "WatchAdsToGetGemReward", 2), "WatchAdsAllowedOnHomeScreen", 3);
			BootToHome(server);
			GSServer.SetEvent("ADD_PLAYER_PRESENT", "{\"scriptData\": {}}");
			Assert.True(Shown(Home + "viewAdBtn"));
			Do("tap " + Home + "viewAdBtn");
			Assert.EndsWith("HomeUIState* AdColonyPanel*", Panels().TrimEnd());
			string sent = Do("tap GameGui/AdColonyPanel/okButton", "wait 1");
			Assert.Contains("\"eventKey\":\"ADD_PLAYER_PRESENT\",\"SC_REQ_DATA\":{\"itemType\":\"Lua\",\"quantity\":500,\"message\":\"Reward of view Ads\"}", sent);
			Assert.Contains("\"eventKey\":\"ADD_PLAYER_PRESENT\",\"SC_REQ_DATA\":{\"itemType\":\"Sky Gem\",\"quantity\":2,\"message\":\"Reward of view Ads\"}", sent);
			// One view is used: 3 allowed views leave 2.
			Assert.Equal(2, PlayerPrefs.GetInt("watch_adsallowed"));
			// The stored day is today's date as a yyyyMMdd integer.
			Assert.Equal(int.Parse(DateTime.Today.ToString("yyyyMMdd")), PlayerPrefs.GetInt("watch_adsallowedlastupdated"));
			// Both rewards arrive as presents, so the count is 2.
			Assert.Equal(2, PlayerData.numberOfPresent);
			Assert.NotEmpty(PlayerPrefs.GetString("LastViewAds"));
			Assert.True(Shown(Home + "newPresentIcon"));
			Assert.False(Shown("GameGui/AdColonyPanel"));
			Assert.False(Shown(Home + "viewAdBtn"));
		}

		[Fact]
		public void J19_NoViewsLeftTodayHidesOkAndAFailedRewardCountsNothing()
		{
			StartAs(WithUser("ann", "pw", "Taro"));
			PlayerPrefs.SetInt("watch_adsallowed", 0);
			PlayerPrefs.SetInt("watch_adsallowedlastupdated", int.Parse(DateTime.Today.ToString("yyyyMMdd")));
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "tap " + Home + "viewAdBtn");
			Assert.False(Shown("GameGui/AdColonyPanel/okButton"));

			// The reward's error handler stays on the home screen, even once the gameplay panel has woken.
			GameObject play = S.Find("GameGui/GamePlayUIState");
			play.SetActive(true);
			play.SetActive(false);
			StringWriter log = new StringWriter();
			// Debug output is captured so any exception text written during the failed reward can
			// be found afterwards.
			UnityEngine.Debug.Output = log;
			GSServer.SetEvent("ADD_PLAYER_PRESENT", "{\"error\": {\"present\": \"failed\"}}");
			// GiveReward is called directly because the OK button is hidden with no views left.
			Do("call GameGui/HomeUIState GiveReward", "wait 1");
			Assert.Equal(0, PlayerData.numberOfPresent);
			Assert.Empty(PlayerPrefs.GetString("LastViewAds"));
			Assert.True(!log.ToString().Contains("Exception"), log.ToString());
		}

		[Fact]
		public void J19_NewViewsBringOkBackASkippedVideoGivesNothingAndAUsedAdIsNotShownAgain()
		{
			StartAs(Setting(Setting(Setting(WithUser("ann", "pw", "Taro"), "WatchAdsToGetRuwaReward", 500), "WatchAdsToGetGemReward", 2), "WatchAdsAllowedOnHomeScreen", 3));
			PlayerPrefs.SetInt("watch_adsallowed", 0);
			PlayerPrefs.SetInt("watch_adsallowedlastupdated", int.Parse(DateTime.Today.ToString("yyyyMMdd")));
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "tap " + Home + "viewAdBtn");
			Assert.False(Shown("GameGui/AdColonyPanel/okButton"));

			// The next day home hands out the day's views again (as each showing of home does): the panel offers the video.
			Do("tap GameGui/AdColonyPanel/cancelButton");
			// Moving the stored day back by one makes the next check treat today as a new day.
			PlayerPrefs.SetInt("watch_adsallowedlastupdated", int.Parse(DateTime.Today.AddDays(-1).ToString("yyyyMMdd")));
			// GetRuwaRewardSize refills the day's views to the configured 3 before the button is
			// tapped again.
			Do("call GameGui/HomeUIState GetRuwaRewardSize", "tap " + Home + "viewAdBtn");
			Assert.Equal(3, PlayerPrefs.GetInt("watch_adsallowed"));
			Assert.True(Shown("GameGui/AdColonyPanel/okButton"));

			// A video not watched to its end gives nothing and uses no view.
			AdColony.Ads.TestSkips = true;
			GSServer.SetEvent("ADD_PLAYER_PRESENT", "{\"scriptData\": {}}");
			Assert.DoesNotContain("ADD_PLAYER_PRESENT", Do("tap GameGui/AdColonyPanel/okButton", "wait 1"));
			Assert.Equal(3, PlayerPrefs.GetInt("watch_adsallowed"));
			Assert.Equal(0, PlayerData.numberOfPresent);

			// A watched one rewards; asked again before the next ad has loaded, the used ad is not shown and nothing is muted.
			AdColony.Ads.TestSkips = false;
			// PlayAd is called right after the rewarded view, before another ad loads; only one
			// reward goes out and the music volume stays at 1.
			Assert.Contains("\"itemType\":\"Lua\",\"quantity\":500", Do("tap GameGui/AdColonyPanel/okButton", "call AdColonyHandler PlayAd", "wait 1"));
			Assert.Equal(2, PlayerPrefs.GetInt("watch_adsallowed"));
			Assert.Equal(1f, SoundManager.Instance.BackgroundSoundSource.volume);
		}

		[Fact]
		public void J20_NoahOfferWallBannerAndRewardCommit()
		{
			string boot = BootToHome();
			// The boot prints the banner size that is shown on home.
			Assert.Contains("Noah: banner WideBanner728x90PX_Tablet", boot);
			Assert.True(Shown(Home + "noahButton"));
			Assert.Contains("Noah: offer wall for", Do("tap " + Home + "noahButton"));

			// A story row with SE_SUB_013 commits the reward action; its answer names the same action.
			Do("call GameGui/IntermissionUIState GiveNoahReward");
			Assert.Equal(6, PlayerPrefs.GetInt("NoahCommitResponse"));
		}

		[Fact]
		public void J21_VolumeSlidersSetTheSourcesAndStoreTheInvertedValues()
		{
			BootToHome();
			// The sliders are set through their value property, as a drag would set it.
			Do("tap " + Home + "PushOptionsPanel", "call GameGui/OptionsUIState/BgmVolumBar set_value 0.25",
				"call GameGui/OptionsUIState/EffectVolumBar set_value 0.6");
			Assert.Equal(0.25f, SoundManager.Instance.BackgroundSoundSource.volume);
			// Float sliders are compared to four decimal places.
			Assert.Equal(0.6f, SoundManager.Instance.EffectSoundSource.volume, 4);
			// Prefs store one minus each volume: 1 - 0.25 = 0.75 and 1 - 0.6 = 0.4.
			Assert.Equal(0.75f, PlayerPrefs.GetFloat("BGM"));
			Assert.Equal(0.4f, PlayerPrefs.GetFloat("EffectMusic"), 4);

			// The bar shows the stored value when the panel opens.
			Do("call GameGui/OptionsUIState PopSelf");
			PlayerPrefs.SetFloat("BGM", 0.9f);
			Do("tap " + Home + "PushOptionsPanel");
			// A stored 0.9 is inverted back when the panel opens, so the bar reads 1 - 0.9 = 0.1.
			Assert.Equal(0.1f, Get<UIProgressBar>("GameGui/OptionsUIState/BgmVolumBar").value, 4);
		}
	}
}
