/*
 * Maps each scene name to a builder that, given a SceneLoader, creates that scene's root objects
 * and fills in their components, panels and buttons. All starts with Splash and Start, and the
 * static constructor then lets each area's partial Add method put its scenes into the same
 * dictionary. Start builds the shared Game object, the network handlers and the GameGui with every
 * panel. It then hands each area's buttons to the Wire methods and finally gives every button
 * under the GUI a sound player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The root objects and scripts of each scene the code loads, named as the code looks them up.
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>
		/// Looked up by scene name. The static constructor runs before All is first used, so any
		/// reader already sees the scenes the Add methods put in.
		/// </summary>
		public static readonly Dictionary<string, Action<SceneLoader>> All = new Dictionary<string, Action<SceneLoader>>
		{
			{ "Splash", Splash },
			{ "Start", Start },
		};

		/// <summary>
		/// Field initializers run before this body, so Splash and Start are already in All when the
		/// Add methods are called.
		/// </summary>
		static Scenes()
		{
			AddStoryScenes(All);
			AddStageScenes(All);
			AddScoreAttackScene(All);
			AddEditorScene(All);
		}

		// Each area of the game adds its scenes and its Start-scene wiring in a file of its own (Scenes.<Area>.cs).
		static partial void AddStoryScenes(Dictionary<string, Action<SceneLoader>> all);
		static partial void AddStageScenes(Dictionary<string, Action<SceneLoader>> all);
		static partial void AddScoreAttackScene(Dictionary<string, Action<SceneLoader>> all);
		static partial void AddEditorScene(Dictionary<string, Action<SceneLoader>> all);
		static partial void WireAccount(SceneLoader s, GameGui gui, GameObject game);
		static partial void WireHome(SceneLoader s, GameGui gui, GameObject game);
		static partial void WireMuseum(SceneLoader s, GameGui gui, GameObject game);
		static partial void WireShop(SceneLoader s, GameGui gui, GameObject game);
		static partial void WireStory(SceneLoader s, GameGui gui, GameObject game);
		static partial void WirePlay(SceneLoader s, GameGui gui, GameObject game);
		static partial void WireScoreAttack(SceneLoader s, GameGui gui, GameObject game);

		static void Splash(SceneLoader s)
		{
			SplashSceneGui gui = s.Gui<SplashSceneGui>("SplashSceneGui", "LogoUIState");
			gui.defaultPanel = gui.panels[0];
			TOUUIState terms = (TOUUIState)SceneLoader.Panel(gui, "TermOfUseUIState", typeof(TOUUIState));
			SceneLoader.Button(terms.gameObject, "Accept", terms.AcceptTOU);
			SceneLoader.Button(terms.gameObject, "Terms", terms.ShowTOU);
			s.Root("BusyPanel", typeof(BusyPanel), typeof(UIPanel));
		}

		static void Start(SceneLoader s)
		{
			// The Stamina key and the three Boost2x keys below tell these components apart.
			// GSConnectionTests.RefreshBoosts builds the same names from "Boost2x" plus Lua,
			// Health or Damage.
			GameObject game = s.Root("Game", typeof(Game), typeof(ResourceGenerator));
			SceneLoader.Set(game.GetComponent<ResourceGenerator>(), "key", "Stamina");
			foreach (string key in new[] { "Boost2xLua", "Boost2xHealth", "Boost2xDamage" })
				SceneLoader.Set(game.AddComponent<BoostTime>(), "key", key);
			s.Roots(typeof(GameClient), typeof(AutoLogin), typeof(GSConnectionTests), typeof(AdColonyHandler),
				typeof(AchiWorldNoahController), typeof(AchiWorldNoahHandler));
			// The maintenance overlay stays clear until the server reports maintenance.
			MMode mmode = s.Root("MMode", typeof(MMode)).GetComponent<MMode>();
			mmode.Panel = SceneLoader.Child(mmode.gameObject, "Panel", true, typeof(UIPanel)).GetComponent<UIPanel>();
			mmode.Panel.alpha = 0;
			s.Root("CameraUI", typeof(Camera));
			s.Root("BusyPanel", typeof(BusyPanel), typeof(UIPanel));

			// GameGui.GetPanel finds panels by GameObject name, so these strings are also the
			// names that PushPanel calls use, such as "TitleUIState" in
			// GSConnectionTests.NetAlert.
			GameGui gui = s.Gui<GameGui>("GameGui", "TitleUIState", "ConfirmDisplayNameUIState", "HomeUIState", "LoginOptionsUIState",
				"LoadDataUIState", "TransferDataUIState", "AgreementUIState", "TermUIState", "NewsUIState", "RewardUIState",
				"PresentsUIState", "TransactionUIState", "IAPUIState", "ShopUIState", "OptionsUIState", "GameOptionsUIState",
				"HowToPlayUIState", "StaffCreditUIState", "MuseumUIState", "MusicUIState", "EpisodesUIState", "EpisodeLoaderUIState",
				"CharacterIntroUIState", "AreaUIState", "StageUIState", "SelectWeaponUIState", "JumpEngineUIState", "BuyItemUIState",
				"IntermissionUIState", "GamePlayUIState", "ContinuteUIState", "ResultUIState", "ClearGamePanel",
				"ScoreAttackResultUIState", "LeaderboardUIState", "AdColonyPanel", "CollectionPanel", "DialogPanel", "AlertPanel",
				"DeviceTranserUIState");
			// The cast below holds only while TitleUIState is the first entry in panels.
			// GameGui.Start pushes defaultPanel, which makes the title the first screen shown.
			PanelController title = gui.panels[0];
			gui.defaultPanel = title;
			TitleUIState t = (TitleUIState)title;
			t.rootUI = gui.transform;
			// Each Set stores the object that a Button call returns in the named field, so the
			// panel can reach the button as well as hear its taps.
			SceneLoader.Set(t, "transferCode", SceneLoader.Button(title.gameObject, "transferCode", t.DeviceTransfer));
			SceneLoader.Set(t, "transferLogin", SceneLoader.Button(title.gameObject, "transferLogin", t.LoadData));
			SceneLoader.Button(title.gameObject, "Tap", t.ClickChangeScreen);
			ConfirmDisplayNameUIState name = (ConfirmDisplayNameUIState)gui.GetPanel("ConfirmDisplayNameUIState");
			name.inputControl = SceneLoader.Child(name.gameObject, "inputControl", true, typeof(UIInput)).GetComponent<UIInput>();
			// One label is both the panel's display-name label and the UIInput's label, so typed
			// text shows where the panel reads it.
			name.displayNameLabel = name.inputControl.label = SceneLoader.Child(name.inputControl.gameObject, "displayNameLabel", true, typeof(UILabel)).GetComponent<UILabel>();
			name.okButton = SceneLoader.Button(name.gameObject, "okButton", name.sendDisplayName);
			HomeUIState home = (HomeUIState)gui.GetPanel("HomeUIState");
			SceneLoader.Set(home, "RG", game.GetComponent<ResourceGenerator>());
			// These are 56 placeholder lines, Speech 0 to Speech 55, in both languages, matching
			// the 56 Voice clips that SoundManager lists.
			home.listJAPANESECharacterSpeech = Enumerable.Range(0, 56).Select(i => "Speech " + i).ToList();
			home.listENGLISHCharacterSpeech = Enumerable.Range(0, 56).Select(i => "Speech " + i).ToList();
			SceneLoader.Child(gui.GetPanel("GamePlayUIState").gameObject, "Btn_Start", true);
			AlertPanel alert = (AlertPanel)gui.GetPanel("AlertPanel");
			SceneLoader.Button(alert.gameObject, "Ok", alert.Ok);
			// The field holds the button's GameObject, which AlertPanel.Open shows or hides
			// according to its addSpecial argument.
			SceneLoader.Set(alert, "cancelButton", SceneLoader.Button(alert.gameObject, "cancelButton", alert.Cancel).gameObject);
			// The area wiring runs after the shared panels are set and before the sound loop, so
			// any button it adds also gets a ButtonSoundPlayer.
			WireAccount(s, gui, game);
			WireHome(s, gui, game);
			WireMuseum(s, gui, game);
			WireShop(s, gui, game);
			WireStory(s, gui, game);
			WirePlay(s, gui, game);
			WireScoreAttack(s, gui, game);
			// The screens' buttons play the button sound when tapped.
			foreach (UIButton b in gui.GetComponentsInChildren<UIButton>(true))
				b.gameObject.AddComponent<ButtonSoundPlayer>();
		}

		/// <summary>
		/// Resources/SoundManager: a SoundManager with its four AudioSources on children.
		/// </summary>
		public static GameObject SoundManager()
		{
			GameObject go = Engine.NewPrefab("SoundManager");
			SoundManager m = go.AddComponent<SoundManager>();
			m.SpeechSoundSource = Source(go, "Speech");
			m.BackgroundSoundSource = Source(go, "Background");
			m.EffectSoundSource = Source(go, "Effect");
			m.GameplaySoundSource = Source(go, "Gameplay");
			m.listBackgroundSnd = Clips("Area1", "Area2", "Area3", "Area4", "Area5", "Area6", "Area7", "BOSS", "NormalEnd", "BadEnd", "HappyEnd");
			m.listEffectSnd = Clips("SE_All", "Button", "Hit", "Flap", "PiercingLaser", "Destructible", "jingle_positive");
			m.listSpeechSnd = Clips(Enumerable.Range(0, 56).Select(i => "Voice" + i).ToArray());
			// The stage sounds the enemies play, and every sound a story row names.
			m.listGameplaySnd = Clips(Enumerable.Range(0, 36).Select(i => "SE_ENEMY_" + i.ToString("000"))
				.Concat(Google2u.Scenario.Instance.Rows.Select(r => r._SE_Number)).Where(n => n != "").Distinct().ToArray());
			// listGameplaySnd now holds SE_ENEMY_000 to SE_ENEMY_035 (i.ToString("000") turns 7
			// into 007), followed by each scenario row's sound name. Empty names are dropped, and
			// a name used twice is kept once.
			SceneLoader.Fill(m, go.transform, 0);
			return go;
		}

		static AudioSource Source(GameObject parent, string name)
		{
			return SceneLoader.Child(parent, name, true, typeof(AudioSource)).GetComponent<AudioSource>();
		}

		/// <summary>
		/// Each clip is created with nothing but its name, one clip per argument, in order.
		/// </summary>
		static List<AudioClip> Clips(params string[] names)
		{
			return names.Select(n => new AudioClip { name = n }).ToList();
		}

		/// <summary>
		/// Blank placeholder art for an inspector array read by index: prefix0, prefix1...
		/// </summary>
		static T[] Art<T>(int count, string prefix) where T : UnityEngine.Object, new()
		{
			// Art<Texture>(3, "bg") gives three textures named bg0, bg1 and bg2, so index i holds
			// the entry named prefix + i.
			return Enumerable.Range(0, count).Select(i => new T { name = prefix + i }).ToArray();
		}
	}
}
