/*
 * Wires the museum menu and its three galleries, plus the collection viewer, episode viewer, help,
 * credits, options links, the two web-page panels and the reward panel. Gallery makes sure each
 * gallery panel is a CharacterIntroUIState, reusing or replacing it. Gallery then gives the panel
 * an entry type, a title and a tile prefab made by Tile. Text adds the localised labels. Each Back
 * button pops its own panel.
 */
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Start-scene wiring of the museum, its galleries, the help, credits and web-link panels.
	/// </summary>
	public static partial class Scenes
	{
		static partial void WireMuseum(SceneLoader s, GameGui gui, GameObject game)
		{
			MuseumUIState museum = (MuseumUIState)gui.GetPanel("MuseumUIState");
			Text(museum.gameObject, "Title", "txt_museum");
			SceneLoader.Button(museum.gameObject, "Character", museum.OpenCharacterInfor);
			SceneLoader.Button(museum.gameObject, "Illustration", museum.OpenIllustrationGallery);
			SceneLoader.Button(museum.gameObject, "Music", museum.OpenMusic);
			SceneLoader.Button(museum.gameObject, "EventScene", museum.OpenEventScene);
			SceneLoader.Button(museum.gameObject, "Back", museum.PopSelf);
			// Each call passes the panel name, the collection entry type it lists, a title key and
			// a tile prefab. MusicItem and EpisodeItem tiles fit because Tile requires a
			// MuseumItemUI.
			Gallery(gui, "CharacterIntroUIState", "Character Introduction", "txt_character_intro", Tile<MuseumItemUI>("MuseumItem"));
			Gallery(gui, "MusicUIState", "Music", "txt_bgm", Tile<MusicItem>("MusicItem"));
			Gallery(gui, "EpisodesUIState", "Illustration Gallery", "txt_episide", Tile<EpisodeItem>("EpisodeItem"));

			CollectionPanel collection = (CollectionPanel)gui.GetPanel("CollectionPanel");
			collection.charIcons = Art<Texture2D>(18, "CharIcon");
			SceneLoader.Button(collection.gameObject, "Ok", collection.Ok);
			SceneLoader.Set(collection, "cancelButton", SceneLoader.Button(collection.gameObject, "cancelButton", collection.Cancel));
			EpisodeLoaderUIState episode = (EpisodeLoaderUIState)gui.GetPanel("EpisodeLoaderUIState");
			episode.textures = Art<Texture2D>(30, "Episode");
			SceneLoader.Button(episode.gameObject, "Hand", episode.onTouchHand);

			HowToPlayUIState howTo = (HowToPlayUIState)gui.GetPanel("HowToPlayUIState");
			Text(howTo.gameObject, "Title", "txt_howto");
			Text(howTo.gameObject, "Help", "txt_help_text");
			SceneLoader.Child(howTo.gameObject, "Pages", true, typeof(LanguageSprite));
			SceneLoader.Button(howTo.gameObject, "Back", howTo.PopSelf);
			GameObject credits = gui.GetPanel("StaffCreditUIState").gameObject;
			Text(credits, "Title", "txt_credit");
			Text(credits, "Credits", "txt_credit_list");
			// This panel is used as a plain PanelController, so its Back button pops it through
			// gui by name.
			SceneLoader.Button(credits, "Back", () => gui.PopPanel("StaffCreditUIState"));
			OptionsUIState options = (OptionsUIState)gui.GetPanel("OptionsUIState");
			SceneLoader.Button(options.gameObject, "Back", options.PopSelf);
			SceneLoader.Button(options.gameObject, "Terms", options.OpenTermUIState);
			SceneLoader.Button(options.gameObject, "Law", options.OpenTransition);
			SceneLoader.Button(options.gameObject, "StaffCredit", options.OpenStaffCreditUIState);

			TransactionUIState transaction = (TransactionUIState)gui.GetPanel("TransactionUIState");
			transaction.URL = "http://game-portal.example/archiworld/sp/transaction/index.html";
			Text(transaction.gameObject, "Title", "txt_law");
			SceneLoader.Button(transaction.gameObject, "Back", transaction.PopSelf);
			AgreementUIState agreement = (AgreementUIState)gui.GetPanel("AgreementUIState");
			agreement.URL = "http://game-portal.example/archiworld/sp/agreement/index.html";
			Text(agreement.gameObject, "Title", "txt_terms");
			SceneLoader.Button(agreement.gameObject, "Back", agreement.PopSelf);
			RewardUIState reward = (RewardUIState)gui.GetPanel("RewardUIState");
			Text(reward.gameObject, "Title", "txt_reward");
			// Only the button's GameObject is kept.
			reward.backButton = SceneLoader.Button(reward.gameObject, "backButton", reward.PopSelf).gameObject;
		}

		/// <summary>
		/// A label whose text Language gives from the UIStrings key.
		/// </summary>
		static void Text(GameObject parent, string name, string key)
		{
			SceneLoader.Child(parent, name, true, typeof(UILabel), typeof(LanguageLabel)).GetComponent<LanguageLabel>().key = key;
		}

		/// <summary>
		/// The panel as a CharacterIntroUIState listing the collection entries of one type with the tile prefab.
		/// </summary>
		static void Gallery(GameGui gui, string name, string type, string title, MuseumItemUI prefab)
		{
			// A panel of another type is taken out of gui.panels and destroyed immediately rather
			// than at frame end. It is therefore gone before a replacement with the same name is
			// made.
			PanelController old = gui.GetPanel(name);
			if (!(old is CharacterIntroUIState))
			{
				gui.panels.Remove(old);
				Object.DestroyImmediate(old.gameObject);
			}
			// An existing CharacterIntroUIState is kept. Otherwise a new one is created under the
			// same name.
			CharacterIntroUIState panel = old as CharacterIntroUIState ?? (CharacterIntroUIState)SceneLoader.Panel(gui, name, typeof(CharacterIntroUIState));
			// This string selects which entries the panel lists, for example "Music".
			panel.characterIntroductionTypeString = type;
			panel.prefab = prefab;
			Text(panel.gameObject, "Title", title);
			SceneLoader.Button(panel.gameObject, "Back", panel.PopSelf);
		}

		/// <summary>
		/// A museum tile prefab: tapping it opens its entry.
		/// </summary>
		static T Tile<T>(string name) where T : MuseumItemUI
		{
			GameObject go = Engine.NewPrefab(name);
			T item = go.AddComponent<T>();
			// Tapping the tile calls its ShowCollectionPanel.
			EventDelegate.Add(go.AddComponent<UIButton>().onClick, item.ShowCollectionPanel);
			SceneLoader.Fill(item, go.transform, 0);
			// Each tile gets its own arrays: 55 collection textures and 30 event-scene textures.
			item.textures = Art<Texture2D>(55, "Collection");
			item.eventScenesTextures = Art<Texture2D>(30, "EventScene");
			return item;
		}
	}
}
