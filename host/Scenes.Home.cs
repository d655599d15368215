/*
 * Wires the home screen and the panels it opens. It first clears every BoostTime's fullTime and
 * fills the character art, speech and voice lists. It then builds the paged area scroller, the
 * boost badges and the menu buttons. Next it gives the presents panel a row prefab, the news panel
 * the UI camera and the ad panel its two buttons. Last come the options volume sliders, built by
 * Slider and labelled by Labelled.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The home screen's character pictures, in the order HomeUIState.GetSprite indexes them.
		static readonly string[] characterArt = { "Arika", "Character1", "Doraku", "Eje", "Character4", "Character5", "Fukuroku", "Ishcheru",
			"Jirokichi", "Mi_iru", "Mirai", "Ri_iru", "Shizune", "Taneru", "Tokuyama", "Zieklune" };

		/// <summary>
		/// The home screen and the panels it opens: presents, news, the reward-video offer, the volume sliders.
		/// </summary>
		static partial void WireHome(SceneLoader s, GameGui gui, GameObject game)
		{
			foreach (BoostTime boost in game.GetComponents<BoostTime>())
				SceneLoader.Set(boost, "fullTime", 0f);
			HomeUIState home = (HomeUIState)gui.GetPanel("HomeUIState");
			GameObject h = home.gameObject;
			// Dropping the three "Character…" names leaves 13 speakers out of the 16 art names.
			string[] speakers = characterArt.Where(n => !n.StartsWith("Character")).ToArray();
			// Entry k carries only the name characterArt[k]. For example, entry 2 is "Doraku".
			home.listCharacterSprite = characterArt.Select(n => new Sprite { name = n }).ToList();
			// The 56 speech entries cycle through the 13 speakers. Entry 13 is Arika again, entry
			// 14 is Doraku (14 % 13 = 1), and entry 55 is Fukuroku.
			home.listCharacterSpeech = Enumerable.Range(0, 56).Select(i => speakers[i % speakers.Length]).ToList();
			// This list lines up index for index with the speech list: "Voice0" through "Voice55".
			home.listSEFileCharacterSpeech = Enumerable.Range(0, 56).Select(i => "Voice" + i).ToList();
			// The area pages: a grid cell each, snapped to and named in areaLabel when a drag ends.
			GameObject areaScroll = SceneLoader.Child(h, "areaScroll", true, typeof(UIScrollView), typeof(SpringPanel), typeof(AutoSnapScrollview), typeof(PageScrollView));
			SceneLoader.Set(home, "areaScroll", areaScroll.GetComponent<UIScrollView>());
			// The clip width, the grid's cellWidth and each page's width are all 570. Keeping them
			// equal makes one page fill the view, with pages spaced 570 apart.
			areaScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 570, 400);
			UIGrid pages = SceneLoader.Child(areaScroll, "Grid", true, typeof(UIGrid)).GetComponent<UIGrid>();
			pages.cellWidth = 570;
			SceneLoader.Set(areaScroll.GetComponent<PageScrollView>(), "areaLabel", SceneLoader.Child(h, "areaLabel", true, typeof(UILabel)).GetComponent<UILabel>());
			foreach (string boost in new[] { "Lua", "Health", "Damage" })
			{
				// Each badge starts inactive, and its timer label is its child. For Lua this
				// builds "boost2xLuaObject" and "boost2xLuaTimerLabel".
				GameObject badge = SceneLoader.Child(h, "boost2x" + boost + "Object", false);
				SceneLoader.Set(home, "boost2x" + boost + "Object", badge);
				SceneLoader.Set(home, "boost2x" + boost + "TimerLabel", SceneLoader.Child(badge, "boost2x" + boost + "TimerLabel", true, typeof(UILabel)).GetComponent<UILabel>());
			}
			for (int area = 1; area <= 5; area++)
			{
				// The loop variable is shared by every pass. Capturing it directly would make all
				// five buttons push "6", so each lambda gets its own copy.
				string name = area.ToString();
				SceneLoader.Button(h, "Area" + name, () => home.PushAreasPanel(name));
				SceneLoader.Child(pages.gameObject, "Page" + name, true, typeof(UIWidget)).GetComponent<UIWidget>().width = 570;
			}
			EventDelegate.Callback[] pushes = { home.PushShopPanel, home.PushIPAUIState, home.PushMuseumPanel, home.PushPresentsPanel, home.PushOptionsPanel,
				home.PushHowToPlayPanel, home.PushNewsPanel, home.PushTitle, home.PushLeaderBoard, home.PushBuyItemPanel };
			// Each button is named after its method, for example "PushShopPanel". Renaming a
			// method renames its button.
			foreach (EventDelegate.Callback push in pushes)
				SceneLoader.Button(h, push.Method.Name, push);
			SceneLoader.Set(home, "scoreattackbtn", SceneLoader.Button(h, "scoreattackbtn", home.PushScoreAttack));
			home.viewAdBtn = Labelled(SceneLoader.Button(h, "viewAdBtn", home.AdColonyPanelOpen).gameObject, "Watch ad");
			SceneLoader.Set(home, "noahButton", Labelled(SceneLoader.Button(h, "noahButton", home.showNoahOffer).gameObject, "Offers"));
			SceneLoader.Set(home, "newPresentIcon", Labelled(SceneLoader.Child(h, "newPresentIcon", false), "NEW"));
			SceneLoader.Set(home, "newNewsIcon", Labelled(SceneLoader.Child(h, "newNewsIcon", false), "NEW"));
			// The ad button is labelled and stored first, then hidden.
			home.viewAdBtn.SetActive(false);

			PresentsUIState presents = (PresentsUIState)gui.GetPanel("PresentsUIState");
			// This builds the row template the presents panel stores: a tagged object with a
			// sprite, a PresentUI and an Accept button.
			GameObject row = Engine.NewPrefab("PresentUI");
			row.tag = "PresentsUI";
			row.AddComponent<UISprite>();
			PresentUI present = row.AddComponent<PresentUI>();
			SceneLoader.Fill(present, row.transform, 0);
			SceneLoader.Button(row, "Accept", present.AcceptPresent);
			SceneLoader.Set(presents, "presentPrefab", present);
			GameObject none = SceneLoader.Child(presents.gameObject, "noPresentLabel", false, typeof(UILabel), typeof(LanguageLabel));
			none.GetComponent<LanguageLabel>().key = "txt_no_gift";
			SceneLoader.Set(presents, "noPresentLabel", none);
			SceneLoader.Button(presents.gameObject, "Back", presents.PopSelf);

			NewsUIState news = (NewsUIState)gui.GetPanel("NewsUIState");
			// First throws if no root is named "CameraUI".
			SceneLoader.Set(news, "camera", Engine.Roots().First(r => r.name == "CameraUI").GetComponent<Camera>());
			SceneLoader.Button(news.gameObject, "Back", news.PopSelf);

			AdColonyPanel ad = (AdColonyPanel)gui.GetPanel("AdColonyPanel");
			SceneLoader.Set(ad, "okButton", SceneLoader.Button(ad.gameObject, "okButton", ad.PlayTheAd));
			SceneLoader.Set(ad, "cancelButton", SceneLoader.Button(ad.gameObject, "cancelButton", ad.Cancel));

			OptionsUIState options = (OptionsUIState)gui.GetPanel("OptionsUIState");
			SceneLoader.Set(options, "BgmVolumBar", Slider(options.gameObject, "BgmVolumBar", options.OnChangeVolum));
			SceneLoader.Set(options, "EffectVolumBar", Slider(options.gameObject, "EffectVolumBar", options.OnChangeEffectVolum));
		}

		static GameObject Labelled(GameObject go, string text)
		{
			go.AddComponent<UILabel>().text = text;
			return go;
		}

		static UIProgressBar Slider(GameObject parent, string name, EventDelegate.Callback onChange)
		{
			UIProgressBar bar = SceneLoader.Child(parent, name, true, typeof(UIProgressBar)).GetComponent<UIProgressBar>();
			// This appends the callback to the bar's onChange list, so it runs whenever the bar's
			// value changes.
			EventDelegate.Add(bar.onChange, onChange);
			return bar;
		}
	}
}
