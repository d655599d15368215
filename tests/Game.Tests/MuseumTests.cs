/*
 * Covers the museum rooms, the story and boss unlocks that fill them, and the options links, all
 * reached from home. Each test signs in with the museum data file as server, opens panels by tap
 * or by calling their methods, and checks the tiles, pictures, music clip and alerts that result.
 * Museum tiles are cloned from one prefab and share a name, so they are found as components under
 * the room's scroll view and tapped by running their click handlers directly. Network failures are
 * scripted either through an error answer or by switching the stub server off with
 * GSServer.SetAvailable.
 */
using System.IO;
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MuseumTests : GameTest
	{
		/// <summary>Signs in as Taro with the museum's server data (tests/Game.Tests/data/museum.json) and goes home.</summary>
		void Home(string addedEntry = "")
		{
			// An extra entry is spliced in right after the cid 15 entry, so it joins the
			// collection without editing the data file.
			StartAs(File.ReadAllText(Path.Combine(Root, "tests", "Game.Tests", "data", "museum.json")).Replace("\"cid\": 15, \"unlock\": true},", "\"cid\": 15, \"unlock\": true}," + addedEntry));
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1");
		}

		static string Ui(string key)
		{
			return Language.Get(key, "UIStrings");
		}

		string Text(string path)
		{
			return Get<UILabel>(path).text;
		}

		string Bgm()
		{
			return SoundManager.Instance.BackgroundSoundSource.clip.name;
		}

		/// <summary>Opens a museum room by its button and returns the names on its tiles, in order.</summary>
		string[] Open(string button, string panel)
		{
			Do("tap GameGui/MuseumUIState/" + button, "wait 1");
			// The room's panel must be on top of the stack, and shown, once the button has been
			// tapped.
			Assert.EndsWith(panel + "*", Panels().TrimEnd());
			return Tiles(panel).Select(t => t.nameLabel.text).ToArray();
		}

		MuseumItemUI[] Tiles(string panel)
		{
			// Tiles come back in child order, which is the order they appear in the room.
			return S.Find("GameGui/" + panel + "/scrollview").GetComponentsInChildren<MuseumItemUI>();
		}

		/// <summary>Taps the tile at index i of the room (the tiles share one name).</summary>
		void TapTile(string panel, int i)
		{
			// Running onClick directly stands in for a tap, since a path cannot pick one tile out
			// of several with the same name.
			EventDelegate.Execute(Tiles(panel)[i].GetComponent<UIButton>().onClick);
		}

		[Fact]
		public void J26_MuseumDownloadsTheCollectionAndPlaysItsTrack()
		{
			Home();
			string sent = Do("call GameGui/HomeUIState PushMuseumPanel");
			// Loading shows and the museum track starts before the download has been answered.
			Assert.True(S.Find("GameGui/MuseumUIState/Loading").activeSelf);
			Assert.Equal("NormalEnd", Bgm());
			sent += Do("wait 0.5");
			Assert.Contains("\"eventKey\":\"DOWN_COLLECTION\"", sent);
			Assert.False(S.Find("GameGui/MuseumUIState/Loading").activeSelf);
			// allCollection holds the downloaded entries in the data file's order, as ids.
			Assert.Equal(new[] { 1, 2, 5, 15, 19, 20, 24, 26, 27 }, MuseumUIState.allCollection.Select(c => c.id));
			Collection tokuyama = MuseumUIState.allCollection[1];
			Assert.Equal(new object[] { "Character Introduction", "Tokuyama", "徳山", "Tokuyama", true },
				new object[] { tokuyama.type, tokuyama.itemname, tokuyama.jname, tokuyama.ename, tokuyama.isUnlock });
		}

		[Fact]
		public void J27_CharactersShowTheirProfileAndLockedOnesTheLockMessage()
		{
			Home();
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			Assert.Equal(new[] { "みらい", "徳山", "しずね", "ナハシェラ" }, Open("Character", "CharacterIntroUIState"));
			// Tile pictures use the Collection texture of their entry; the first tile's is
			// Collection0.
			Assert.Equal("Collection0", Get<UITexture>("GameGui/CharacterIntroUIState/scrollview/MuseumItem(Clone)/image").mainTexture.name);

			// Mirai (id 1) opens while locked; Nahashera (id 15) is unlocked.
			TapTile("CharacterIntroUIState", 3);
			Assert.Contains("over the stack: CollectionPanel", Do("show"));
			Assert.Equal("ナハシェラ", Text("GameGui/CollectionPanel/nameLabel"));
			Assert.Equal(Ui("txt_collection_profile_nahashera"), Text("GameGui/CollectionPanel/contentLabel"));
			// The profile picture uses the character id minus one: cid 15 shows CharIcon14.
			Assert.Equal("CharIcon14", Get<UITexture>("GameGui/CollectionPanel/textureUI").mainTexture.name);
			Do("tap GameGui/CollectionPanel/cancelButton");
			Assert.False(S.Find("GameGui/CollectionPanel").activeSelf);

			TapTile("CharacterIntroUIState", 2);
			// A locked tile opens no collection panel, only the lock alert.
			Assert.False(S.Find("GameGui/CollectionPanel").activeSelf);
			Assert.Equal(Ui("txt_a_character_intro_lock"), Text("GameGui/AlertPanel/messageLabel"));
			Do("tap GameGui/AlertPanel/Ok", "tap GameGui/CharacterIntroUIState/Back");
			Assert.EndsWith("MuseumUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J27_TheLastCharacterOpensWithItsNameAndTheTwoTypeRoomListsEveryEntry()
		{
			// The added Arika entry (cid 18) becomes the last character tile.
			Home("{\"type\": \"Character Introduction\", \"item_name\": \"Arika\", \"jname\": \"アーリカ\", \"ename\": \"Arika\", \"price\": 0, \"cid\": 18, \"unlock\": true},");
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			Assert.Equal(new[] { "みらい", "徳山", "しずね", "ナハシェラ", "アーリカ" }, Open("Character", "CharacterIntroUIState"));
			TapTile("CharacterIntroUIState", 4);
			Assert.Equal("アーリカ", Text("GameGui/CollectionPanel/nameLabel"));
			Assert.Equal("Arika", Text("GameGui/CollectionPanel/contentLabel"));
			// cid 18 gives CharIcon17 by the same minus-one rule.
			Assert.Equal("CharIcon17", Get<UITexture>("GameGui/CollectionPanel/textureUI").mainTexture.name);
			Do("tap GameGui/CollectionPanel/cancelButton", "tap GameGui/CharacterIntroUIState/Back", "wait 0.5");

			// A room set to take both type strings lists the characters and the gallery, the last one too.
			Get<CharacterIntroUIState>("GameGui/CharacterIntroUIState").useTheSecondString = true;
			// The Back and wait before this make the room rebuild its tiles with the flag set,
			// when the Character button opens it again.
			Assert.Equal(new[] { "みらい", "徳山", "しずね", "ナハシェラ", "アーリカ", "神社", "工事現場" }, Open("Character", "CharacterIntroUIState"));
		}

		[Fact]
		public void J26_AFailedDownloadAlertsAndOkTriesAgainWhileCancelGoesToTheTitle()
		{
			Home();
			// Every DOWN_COLLECTION request now gets this error until the answer is set again.
			GSServer.SetEvent("DOWN_COLLECTION", "{\"error\": {\"code\": \"DOWN\"}}");
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			Assert.Equal(Ui("alert_a_fail_transmission"), Text("GameGui/AlertPanel/messageLabel"));
			// Loading stays up while the alert asks what to do.
			Assert.True(S.Find("GameGui/MuseumUIState/Loading").activeSelf);
			Do("tap GameGui/AlertPanel/cancelButton", "wait 0.5");
			Assert.Contains("TitleUIState* {", Panels());

			// After going back to the title, the test signs in again by tapping the title and
			// opens the museum, which fails again with the same answer.
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1", "call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			// The success answer is set before Ok, so the retry gets it and the collection holds
			// only cid 19.
			GSServer.SetEvent("DOWN_COLLECTION", "{\"scriptData\": {\"Collection\": [{\"type\": \"Music\", \"item_name\": \"Area 1 BGM\", \"jname\": \"エリア1\", \"ename\": \"Area 1\", \"price\": 0, \"cid\": 19, \"unlock\": true}]}}");
			Do("tap GameGui/AlertPanel/Ok", "wait 0.5");
			Assert.False(S.Find("GameGui/MuseumUIState/Loading").activeSelf);
			Assert.Equal(new[] { 19 }, MuseumUIState.allCollection.Select(c => c.id));
		}

		[Fact]
		public void J27_MusicPlaysItsTrackAndScenesOpenTheirPicture()
		{
			Home();
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			Assert.Equal(new[] { "エリア1", "エリア2", "ボス" }, Open("Music", "MusicUIState"));
			// Tapping an unlocked music tile swaps the background clip to that track.
			TapTile("MusicUIState", 0);
			Assert.Equal("Area1", Bgm());
			TapTile("MusicUIState", 2);
			Assert.Equal("BOSS", Bgm());
			TapTile("MusicUIState", 1);
			Assert.Equal(Ui("txt_a_music_lock"), Text("GameGui/AlertPanel/messageLabel"));
			// A locked track shows its alert and leaves the playing clip alone.
			Assert.Equal("BOSS", Bgm());
			Do("tap GameGui/AlertPanel/Ok", "tap GameGui/MusicUIState/Back", "wait 0.5");
			// Leaving the music room puts the museum track back.
			Assert.Equal("NormalEnd", Bgm());

			Assert.Equal(new[] { "神社", "工事現場" }, Open("EventScene", "EpisodesUIState"));
			TapTile("EpisodesUIState", 1);
			Assert.Equal(Ui("txt_a_episide_lock"), Text("GameGui/AlertPanel/messageLabel"));
			Do("tap GameGui/AlertPanel/Ok");
			TapTile("EpisodesUIState", 0);
			// An unlocked scene pushes its loader over the episodes room.
			Assert.Contains("EpisodesUIState* EpisodeLoaderUIState*", Panels());
			Assert.Equal("Episode0", Get<UITexture>("GameGui/EpisodeLoaderUIState/image").mainTexture.name);
			Do("tap GameGui/EpisodeLoaderUIState/Hand");
			Assert.EndsWith("EpisodesUIState*", Panels().TrimEnd());
		}

		[Fact]
		public void J27_TheGalleryShowsScenesAndTheCharacterRoomItsOwnEntriesAfterwards()
		{
			Home();
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.5");
			// The gallery button opens the same CharacterIntroUIState panel, filled with scene
			// entries.
			Assert.Equal(new[] { "神社", "工事現場" }, Open("Illustration", "CharacterIntroUIState"));
			TapTile("CharacterIntroUIState", 0);
			Assert.Equal("神社", Text("GameGui/CollectionPanel/nameLabel"));
			// Scene entries have no profile text.
			Assert.Equal("", Text("GameGui/CollectionPanel/contentLabel"));
			Assert.Equal("EventScene0", Get<UITexture>("GameGui/CollectionPanel/textureUI").mainTexture.name);
			Do("tap GameGui/CollectionPanel/Ok", "tap GameGui/CharacterIntroUIState/Back", "wait 0.5");

			// Opened again by its own button, the room lists only character entries.
			Assert.Equal(new[] { "みらい", "徳山", "しずね", "ナハシェラ" }, Open("Character", "CharacterIntroUIState"));
		}

		/// <summary>Starts stage 1-01 from home and taps through its story, online or, once the stage start is answered, offline.</summary>
		string FirstStory(bool online)
		{
			Home();
			// Opens area 1, picks its first stage tile and reaches the stage screen.
			Do("call GameGui/HomeUIState PushAreasPanel 1", "wait 1", "tap GameGui/AreaUIState/scrollView/StageUI(Clone)", "tap GameGui/AreaUIState/Start", "wait 0.5");
			string sent = Do("tap GameGui/StageUIState/Start", "wait 0.2");
			// The switch comes after the stage start has been answered, so only the story's later
			// requests see the offline server.
			GSServer.SetAvailable(online);
			// Taps through the dialog until the intermission start button shows, capped at 100
			// taps so a stuck story ends the loop.
			for (int i = 0; i < 100 && !S.Find("GameGui/IntermissionUIState/startButton").activeSelf; i++)
				sent += Do("tap GameGui/DialogPanel", "wait 0.3");
			return sent;
		}

		[Fact]
		public void J28_TheStoryEndUnlocksItsCharactersScenesAndMusic()
		{
			string sent = FirstStory(true);
			// Finishing the story sends one unlock each for a character, a background and a track.
			Assert.Contains("\"eventKey\":\"UPDATE_COLLECTION\",\"SC_REQ_DATA\":{\"type\":\"Character Introduction\",\"item_name\":\"Mirai\"}", sent);
			Assert.Contains("\"eventKey\":\"UPDATE_COLLECTION\",\"SC_REQ_DATA\":{\"type\":\"Event Scene\",\"item_name\":\"Background0\"}", sent);
			Assert.Contains("\"eventKey\":\"UPDATE_COLLECTION\",\"SC_REQ_DATA\":{\"type\":\"Music\",\"item_name\":\"Area 1 BGM\"}", sent);
		}

		[Fact]
		public void J28_OfflineTheStoryEndKeepsItsUnlocksForTheTitle()
		{
			FirstStory(false);
			// Offline, the unlocks are kept in prefs as indexed lists with counts, and a flag
			// marks them for sending later.
			Assert.Equal(1, PlayerPrefs.GetInt("UnlocksForOffline"));
			Assert.Contains("Mirai", Enumerable.Range(0, PlayerPrefs.GetInt("listCharacters_count")).Select(i => PlayerPrefs.GetString("listCharacters_" + i)));
			Assert.True(PlayerPrefs.GetInt("listBackgrounds_count") > 0);
			Assert.Equal("Area 1 BGM", PlayerPrefs.GetString("listMusic_0"));
		}

		[Fact]
		public void J28_BeatingTheAreaThreeBossUnlocksItsProfile()
		{
			Home();
			Do("call GameGui/HomeUIState PushAreasPanel 3", "wait 1", "tap GameGui/AreaUIState/scrollView/StageUI(Clone)", "tap GameGui/AreaUIState/Start", "wait 0.5",
				"tap GameGui/StageUIState/Start", "wait 1", "tap GameGui/IntermissionUIState/startButton", "wait 0.5");
			Assert.Equal("Stage3Boss", Application.loadedLevelName);
			// OnDead is called on the boss directly instead of playing the fight; the wait lets
			// the end-of-stage requests go out.
			string sent = Do("call Area3_Boss/Boss3/Boss OnDead", "wait 3");
			Assert.Contains("\"eventKey\":\"UPDATE_COLLECTION\",\"SC_REQ_DATA\":{\"type\":\"Character Introduction\",\"item_name\":\"Nahashera Profile\"}", sent);
		}

		[Fact]
		public void J23_OptionsOpenTheLinksAndTheStaffCredits()
		{
			Home();
			Do("call GameGui/HomeUIState PushOptionsPanel");
			Assert.Equal("OpenURL: http://game-portal.example/archiworld/sp/agreement/index.html", Do("tap GameGui/OptionsUIState/Terms").Trim());
			Assert.Equal("OpenURL: http://game-portal.example/archiworld/sp/transaction/index.html", Do("tap GameGui/OptionsUIState/Law").Trim());
			Do("tap GameGui/OptionsUIState/StaffCredit", "wait 0.1");
			Assert.EndsWith("StaffCreditUIState*", Panels().TrimEnd());
			Assert.Equal(Ui("txt_credit_list"), Text("GameGui/StaffCreditUIState/Credits"));
			Do("tap GameGui/StaffCreditUIState/Back");
			Assert.EndsWith("OptionsUIState*", Panels().TrimEnd());

			// The web-link panels open a web view on their page at each show.
			for (int i = 0; i < 2; i++)
			{
				// Showing the panel twice checks that the view opens on each show and not only the
				// first.
				Assert.Equal("UniWebView: show http://game-portal.example/archiworld/sp/transaction/index.html", Do("call GameGui PushPanel TransactionUIState").Trim());
				Do("wait 0.1", "tap GameGui/TransactionUIState/Back", "wait 0.1");
			}
			// After the second Back, no UniWebView is left on the WebView object.
			Assert.Null(S.Find("WebView").GetComponent<UniWebView>());
		}

		[Fact]
		public void J23_OfflineLinksAlertRetryAndGoBackToTheTitle()
		{
			Home();
			Do("call GameGui/HomeUIState PushOptionsPanel");
			GSServer.SetAvailable(false);
			// With the server off, the link first shows the transmission alert and opens no URL.
			Assert.DoesNotContain("OpenURL", Do("tap GameGui/OptionsUIState/Law"));
			Assert.Equal(Ui("alert_a_fail_transmission"), Text("GameGui/AlertPanel/messageLabel"));
			GSServer.SetAvailable(true);
			// Ok retries once the server is back and opens the link.
			Assert.Contains("OpenURL: http://game-portal.example/archiworld/sp/transaction/index.html", Do("tap GameGui/AlertPanel/Ok"));

			GSServer.SetAvailable(false);
			Do("tap GameGui/OptionsUIState/Law", "tap GameGui/AlertPanel/cancelButton");
			// Cancel on the alert goes to the title, and the options panel is no longer on the
			// stack.
			Assert.StartsWith("panels (* shown): TitleUIState*", Panels());
			Assert.DoesNotContain("OptionsUIState", Panels());
		}

		[Fact]
		public void J24_LabelsAndPicturesFollowTheLanguage()
		{
			Home();
			Do("call GameGui/HomeUIState PushMuseumPanel", "wait 0.1");
			Assert.Equal("コレクション", Text("GameGui/MuseumUIState/Title"));
			Do("call GameGui/HomeUIState PushHowToPlayPanel", "wait 0.1");
			// The help label must match the JA column of the help string's row.
			Assert.Equal(Google2u.UIStrings.Instance.GetRow("txt_help_text")._JA, Text("GameGui/HowToPlayUIState/Help"));
			// The Japanese help pages show and the English ones stay hidden.
			Assert.True(S.Find("GameGui/HowToPlayUIState/Pages/JapanObject").activeSelf);
			Assert.False(S.Find("GameGui/HowToPlayUIState/Pages/EngObject").activeSelf);
		}

		[Fact]
		public void J25_HowToPlayOpensFromHomeAndKeepsTheMusicOnReturn()
		{
			Home();
			// A different track is started before opening how-to-play, to check that going there
			// and back leaves it playing.
			SoundManager.Instance.PlayBackgroundSound("Area2");
			Do("call GameGui/HomeUIState PushHowToPlayPanel", "wait 0.1");
			Assert.EndsWith("HowToPlayUIState*", Panels().TrimEnd());
			Assert.Equal("遊び方", Text("GameGui/HowToPlayUIState/Title"));
			Do("tap GameGui/HowToPlayUIState/Back", "wait 0.1");
			Assert.EndsWith("HomeUIState*", Panels().TrimEnd());
			Assert.Equal("Area2", Bgm());
			Assert.True(SoundManager.Instance.BackgroundSoundSource.isPlaying);
		}
	}
}
