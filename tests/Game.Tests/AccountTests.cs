/*
 * Account and sign-in tests that drive the game through the GameTest helpers. Each test starts a
 * scene with the stored account from data/account.json and runs scripted steps. It then checks
 * three things: the request and event payloads in the text the steps return, the panel stack from
 * Panels(), and the keys left in PlayerPrefs. Server answers are changed before the steps that
 * reach them, either by editing a copy of the account JSON or through GSServer.SetEvent. The
 * offline tests seed PlayerPrefs with an unsent stage result, unlocks and a score, then check
 * which keys are cleared or kept after a successful or refused upload.
 */
using System.IO;
using System.Text.RegularExpressions;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccountTests : GameTest
	{
		/// <summary>
		/// Shared by every test. Strings are immutable, so tests that need another server answer
		/// build an edited copy with Replace and leave this value unchanged for the rest.
		/// </summary>
		static readonly string Account = File.ReadAllText(Path.Combine(Root, "tests", "Game.Tests", "data", "account.json"));
		/// <summary>
		/// Prefix for the display-name panel's children, joined to child names such as inputControl
		/// and okButton.
		/// </summary>
		const string Name = "GameGui/ConfirmDisplayNameUIState/";

		/// <summary>Starts with the file's account "ann" (or another password) stored; the first frame signs in.</summary>
		void SignIn(string password = "pw")
		{
			StartAs(Account, password);
		}

		/// <summary>
		/// Seeds one pending offline result: area 1, stage 01, only the first star, 3 plays, 40
		/// lua, 37.5 exp, cleared. OFFLINEStageToUpload = 1 is the flag the tests expect to drop to
		/// 0 once the result is uploaded, and to stay 1 when STAGE_END is refused.
		/// </summary>
		void SaveOfflineResult()
		{
			PlayerPrefs.SetInt("OFFLINEStageToUpload", 1);
			PlayerPrefs.SetString("OFFLINEarea", "1");
			PlayerPrefs.SetString("OFFLINEstage", "01");
			PlayerPrefs.SetInt("OFFLINEstar1", 1);
			PlayerPrefs.SetInt("OFFLINEplayTimes", 3);
			PlayerPrefs.SetInt("OFFLINElua", 40);
			PlayerPrefs.SetFloat("OFFLINEexp", 37.5f);
			PlayerPrefs.SetInt("OFFLINEclear", 1);
		}

		/// <summary>
		/// The STAGE_END payload that SaveOfflineResult's values must produce. For example,
		/// OFFLINEstar1 = 1 with no star2 or star3 keys becomes [true,false,false], and the int
		/// OFFLINEclear = 1 becomes true.
		/// </summary>
		const string OfflineStageEnd = "\"eventKey\":\"STAGE_END\",\"SC_REQ_DATA\":{\"area\":\"1\",\"stage\":\"01\",\"stars\":[true,false,false],\"playTimes\":3,\"lua\":40,\"exp\":37.5,\"clear\":true}";

		[Fact]
		public void J08_DisplayNameIsFilteredSentAndShownOnHome()
		{
			BootToTitle(Account);
			Do("tap GameGui/TitleUIState/Tap", "wait 1");
			// A name of only spaces must keep the OK button disabled.
			Get<UIInput>(Name + "inputControl").value = "   ";
			Do("wait 0.1");
			Assert.Contains("is disabled", Do("tap " + Name + "okButton"));
			Do("type " + Name + "inputControl Stupid Joe", "wait 0.1");
			// A refused name must never reach the server as ChangeUserDetailsRequest. Instead an
			// alert is shown, and dismissing it clears the input.
			string sent = Do("tap " + Name + "okButton", "wait 0.5");
			Assert.DoesNotContain("ChangeUserDetailsRequest", sent);
			Assert.Contains("messageLabel: This name cannot be used.", Do("show"));
			Do("tap GameGui/AlertPanel/Ok");
			Assert.Equal("", Get<UIInput>(Name + "inputControl").value);

			// An accepted name must be sent as displayName, appear in the home panel's user name
			// label, and leave the home panel last in the stack.
			Do("type " + Name + "inputControl Taro", "wait 0.1");
			Assert.Contains("\"displayName\":\"Taro\"", Do("tap " + Name + "okButton", "wait 1"));
			Assert.Contains("HomeUIState/userNameLabel: Taro", Do("show"));
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J08_BadWordRulesAndServerRefusal()
		{
			// Splices an error entry for ChangeUserDetailsRequest into the account's requests map,
			// so registering any name fails with TAKEN.
			BootToTitle(Account.Replace("\"requests\": {", "\"requests\": {\"ChangeUserDetailsRequest\": {\"error\": {\"displayName\": \"TAKEN\"}},"));
			Do("tap GameGui/TitleUIState/Tap", "wait 1");
			ConfirmDisplayNameUIState panel = Get<ConfirmDisplayNameUIState>("GameGui/ConfirmDisplayNameUIState");
			// Expected results: false only for Dumbbell, true for the kana split by an ideographic
			// space and for a lone space.
			foreach (string name in new[] { "Dumbbell", "ば\u3000か", " " })
			{
				panel.inputControl.value = name;
				Assert.Equal(name != "Dumbbell", panel.checkBadword());
			}
			// After the refusal the display-name panel must stay on top, and StaticValues must
			// hold no display name.
			Do("type " + Name + "inputControl Taro", "wait 0.1", "tap " + Name + "okButton", "wait 1");
			Assert.Contains("messageLabel: 名前の登録に失敗しました。", Do("show"));
			Assert.EndsWith("ConfirmDisplayNameUIState*", Panels().TrimEnd());
			Assert.True(string.IsNullOrEmpty(StaticValues._displayName));
		}

		[Fact]
		public void J06_TitleResendsTheOfflineResultThenUnlocksAndScore()
		{
			// Everything pending is seeded before the first wait. After it, each item must appear
			// in the sent text and each pending counter must read 0.
			Start("Start", Account);
			SaveOfflineResult();
			PlayerPrefs.SetInt("UnlocksForOffline", 1);
			PlayerPrefs.SetInt("listCharacters_count", 1);
			PlayerPrefs.SetString("listCharacters_0", "Mirai");
			PlayerPrefs.SetInt("listBackgrounds_count", 1);
			// Background index 3 must be sent as item_name Background3, while a character is sent
			// under its stored name.
			PlayerPrefs.SetInt("listBackgrounds_0", 3);
			PlayerPrefs.SetInt("SCOFFLINE", 1200);
			string sent = Do("wait 3");
			Assert.Contains(OfflineStageEnd, sent);
			Assert.Contains("\"item_name\":\"Mirai\"", sent);
			Assert.Contains("\"item_name\":\"Background3\"", sent);
			Assert.Contains("\"eventKey\":\"SC_POSTSCORE\",\"SC_SCORE\":1200", sent);
			Assert.Equal(0, PlayerPrefs.GetInt("OFFLINEStageToUpload"));
			Assert.Equal(0, PlayerPrefs.GetInt("UnlocksForOffline"));
			Assert.Equal(0, PlayerPrefs.GetInt("SCOFFLINE"));
		}

		[Fact]
		public void J06_FailedUploadKeepsTheResultAndTheUnlocksHomeAndStageResendIt()
		{
			SignIn();
			// With STAGE_END answered by an error, the result and the unlock flag must both stay
			// set, and no UPDATE_COLLECTION may be sent.
			GSServer.SetEvent("STAGE_END", "{\"error\": {\"stage\": \"INVALID\"}}");
			SaveOfflineResult();
			PlayerPrefs.SetInt("UnlocksForOffline", 1);
			PlayerPrefs.SetInt("listCharacters_count", 1);
			Assert.DoesNotContain("UPDATE_COLLECTION", Do("wait 3"));
			Assert.Equal(1, PlayerPrefs.GetInt("OFFLINEStageToUpload"));
			Assert.Equal(1, PlayerPrefs.GetInt("UnlocksForOffline"));

			// Once STAGE_END succeeds, the title tap and StageUIState.OfflineStageUpload must each
			// resend and clear the result. The flag is set again between them so each path is
			// checked on its own.
			GSServer.SetEvent("STAGE_END", "{\"scriptData\": {}}");
			Assert.Contains(OfflineStageEnd, Do("tap GameGui/TitleUIState/Tap", "wait 1"));
			Assert.Equal(0, PlayerPrefs.GetInt("OFFLINEStageToUpload"));
			PlayerPrefs.SetInt("OFFLINEStageToUpload", 1);
			Assert.Contains(OfflineStageEnd, Do("call GameGui/StageUIState OfflineStageUpload", "wait 0.5"));
			Assert.Equal(0, PlayerPrefs.GetInt("OFFLINEStageToUpload"));
		}

		[Fact]
		public void J06_RefusedUnlocksAndScoreAreKeptAndTheScoreIsNotSentAgainAtOnce()
		{
			SignIn();
			// Both the collection update and the score post are refused. The score must then be
			// posted only once in this run, the busy panel must end hidden (alpha 0), and the
			// score, unlock flag and list count must stay stored.
			GSServer.SetEvent("UPDATE_COLLECTION", "{\"error\": {\"item_name\": \"INVALID\"}}");
			GSServer.SetEvent("SC_POSTSCORE", "{\"error\": {\"SC_SCORE\": \"INVALID\"}}");
			SaveOfflineResult();
			PlayerPrefs.SetInt("UnlocksForOffline", 1);
			PlayerPrefs.SetInt("listCharacters_count", 1);
			PlayerPrefs.SetString("listCharacters_0", "Mirai");
			PlayerPrefs.SetInt("SCOFFLINE", 1200);
			string sent = Do("wait 3");
			Assert.Contains("\"item_name\":\"Mirai\"", sent);
			Assert.Single(Regex.Matches(sent, "\"eventKey\":\"SC_POSTSCORE\""));
			Assert.Equal(0f, Get<UIPanel>("BusyPanel").alpha);
			Assert.Equal(1200, PlayerPrefs.GetInt("SCOFFLINE"));
			Assert.Equal(1, PlayerPrefs.GetInt("UnlocksForOffline"));
			Assert.Equal(1, PlayerPrefs.GetInt("listCharacters_count"));

			// The next start sends the score again, and the unlocks after the next offline result.
			PlayerPrefs.SetInt("OFFLINEStageToUpload", 1);
			Start("Start", Account);
			sent = Do("wait 3");
			Assert.Contains("\"eventKey\":\"SC_POSTSCORE\",\"SC_SCORE\":1200", sent);
			Assert.Contains("\"item_name\":\"Mirai\"", sent);
			Assert.Equal(0, PlayerPrefs.GetInt("SCOFFLINE"));
			Assert.Equal(0, PlayerPrefs.GetInt("UnlocksForOffline"));
		}

		[Fact]
		public void J09_NotAuthorizedOffersLoadDataOrANewAccount()
		{
			// With a wrong password the login options appear. Cancelling the new-account alert
			// must keep local data (Lua stays 50). Confirming must remove UserName and Lua, set
			// hasPlayed to 1 and close the options panel.
			SignIn("wrong");
			PlayerPrefs.SetInt("Lua", 50);
			Do("wait 3");
			Assert.EndsWith("LoginOptionsUIState*", Panels().TrimEnd());
			Do("tap GameGui/LoginOptionsUIState/LoadData");
			Assert.EndsWith("LoadDataUIState*", Panels().TrimEnd());
			Do("tap GameGui/LoadDataUIState/Back", "tap GameGui/LoginOptionsUIState/NewAccount", "tap GameGui/AlertPanel/cancelButton");
			Assert.Equal(50, PlayerPrefs.GetInt("Lua"));
			Do("tap GameGui/LoginOptionsUIState/NewAccount", "tap GameGui/AlertPanel/Ok");
			Assert.False(PlayerPrefs.HasKey("UserName") || PlayerPrefs.HasKey("Lua"));
			Assert.Equal(1, PlayerPrefs.GetInt("hasPlayed"));
			Assert.DoesNotContain("LoginOptionsUIState", Panels());
		}

		[Fact]
		public void J10_TitleShowsTheTransferIdAndPassword()
		{
			// The expected label holds a literal backslash and n, not a line break, and shows the
			// stored password after the user id.
			BootToTitle(Account);
			Do("tap GameGui/TitleUIState/transferCode", "wait 0.5");
			Assert.Contains("TransferDataUIState/label:  ユーザーＩＤ : player1 \\n パスワード: " + PlayerPrefs.GetString("Password"), Do("show"));
			Assert.False(Get<UIButton>("GameGui/TitleUIState/transferCode").isEnabled);
		}

		[Fact]
		public void J11_LoadDataSignsInTransfersAndStoresTheNewNameAndPassword()
		{
			BootToTitle(Account);
			// DEVICE_TRANSFER is set to answer with new credentials. Login must first send
			// GENERATE_TRANSFERCODE with the typed password, then DEVICE_TRANSFER with the code
			// T-1234, and then store the returned name and password.
			GSServer.SetEvent("DEVICE_TRANSFER", "{\"scriptData\": {\"UserName\": \"ann2\", \"Password\": \"pw2\"}}");
			Do("tap GameGui/TitleUIState/transferLogin", "wait 0.5", "type GameGui/LoadDataUIState/userName ann", "type GameGui/LoadDataUIState/password pw");
			string sent = Do("tap GameGui/LoadDataUIState/Login", "wait 0.5");
			Assert.Contains("\"eventKey\":\"GENERATE_TRANSFERCODE\",\"SC_REQ_DATA\":{\"Password\":\"pw\"}", sent);
			Assert.Contains("\"eventKey\":\"DEVICE_TRANSFER\",\"SC_REQ_DATA\":{\"SC_TRANSFER_CODE\":\"T-1234\"}", sent);
			Assert.Equal("ann2", PlayerPrefs.GetString("UserName"));
			Assert.Equal("pw2", PlayerPrefs.GetString("Password"));
		}

		[Fact]
		public void J11_WrongPasswordKeepsTheAccountAndAFailedTransferKeepsTheTypedPassword()
		{
			BootToTitle(Account);
			// With a wrong password no transfer code may be requested, an alert appears and the
			// stored user id stays player1. Retrying with the right password while DEVICE_TRANSFER
			// still fails must store the typed password and keep the panel open.
			GSServer.SetEvent("DEVICE_TRANSFER", "{\"error\": {\"code\": \"EXPIRED\"}}");
			Do("tap GameGui/TitleUIState/transferLogin", "wait 0.5", "type GameGui/LoadDataUIState/userName ann", "type GameGui/LoadDataUIState/password nope");
			Assert.DoesNotContain("GENERATE_TRANSFERCODE", Do("tap GameGui/LoadDataUIState/Login", "wait 0.5"));
			Assert.Contains("messageLabel: データ移行に失敗しました。", Do("show"));
			Assert.Equal("player1", PlayerPrefs.GetString("UserName"));

			Do("tap GameGui/AlertPanel/Ok", "type GameGui/LoadDataUIState/password pw", "tap GameGui/LoadDataUIState/Login", "wait 0.5");
			Assert.Equal("pw", PlayerPrefs.GetString("Password"));
			Assert.EndsWith("LoadDataUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J12_TypedCodeIsSentAndARefusalKeepsThePanel()
		{
			BootToTitle(Account);
			GSServer.SetEvent("DEVICE_TRANSFER", "{\"error\": {\"code\": \"INVALID\"}}");
			// The panel is pushed directly through GameGui.PushPanel, using its name as spelled in
			// the game. A refused code must still be sent as typed and leave the panel on top.
			Do("call GameGui PushPanel DeviceTranserUIState", "type GameGui/DeviceTranserUIState/transferCode T-1234");
			Assert.Contains("\"SC_TRANSFER_CODE\":\"T-1234\"", Do("tap GameGui/DeviceTranserUIState/Send", "wait 0.5"));
			Assert.EndsWith("DeviceTranserUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J13_OldDeviceMessageLogsOutKeepingTheAccount()
		{
			SignIn();
			// An oldDevice message after leaving the title must bring the title back and remove
			// Lua. It must also keep UserName, Password and hasPlayed, so the same account can
			// sign in again.
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "message {\"data\":{\"type\":\"oldDevice\"}}", "wait 0.1");
			Assert.Contains("TitleUIState* {", Panels());
			Assert.False(PlayerPrefs.HasKey("Lua"));
			Assert.Equal("ann", PlayerPrefs.GetString("UserName"));
			Assert.Equal("pw", PlayerPrefs.GetString("Password"));
			Assert.Equal(1, PlayerPrefs.GetInt("hasPlayed"));
		}

		[Fact]
		public void J22_ResetAfterConfirmWipesEverythingAndSignsInAsANewAccount()
		{
			SignIn();
			// Cancelling the reset keeps the account. Confirming wipes UserName and hasPlayed and
			// returns to the title, and the next wait must leave the new account's user id player1
			// stored.
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "tap GameGui/HomeUIState/PushOptionsPanel", "tap GameGui/OptionsUIState/ResetData", "tap GameGui/AlertPanel/cancelButton");
			Assert.Equal("ann", PlayerPrefs.GetString("UserName"));
			Do("tap GameGui/OptionsUIState/ResetData", "tap GameGui/AlertPanel/Ok");
			Assert.False(PlayerPrefs.HasKey("UserName") || PlayerPrefs.HasKey("hasPlayed"));
			Assert.Contains("TitleUIState* {", Panels());
			Do("wait 3");
			Assert.Equal("player1", PlayerPrefs.GetString("UserName"));
		}
	}
}
