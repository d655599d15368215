/*
 * Builds the menus' background scene and wires the start-scene panels: the area list, the stage
 * screen with its weapon, option and jump-engine pickers, the intermission, dialog and clear
 * panels. The five jump settings come from HomeUIState's fields, created by Shoe when empty, and
 * the same five objects go both to the stage screen's onStartLevelShoes and, by index, to the
 * jump-engine buttons. Buttons bound through lambdas capture a per-iteration value, so each calls
 * its own choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Stage selection, loadout and story: the menus' background scene and the Start-scene panels.
	/// </summary>
	public static partial class Scenes
	{
		static partial void AddStoryScenes(Dictionary<string, Action<SceneLoader>> all)
		{
			all["JapanBackground"] = JapanBackground;
		}

		/// <summary>
		/// The background behind the menus (HomeUIState, after a stage): a camera and a picture.
		/// </summary>
		static void JapanBackground(SceneLoader s)
		{
			// Tagged MainCamera, so Camera.main finds it.
			s.Root("Main Camera", typeof(Camera)).tag = "MainCamera";
			s.Root("Background", typeof(SpriteRenderer));
		}

		static partial void WireStory(SceneLoader s, GameGui gui, GameObject game)
		{
			AreaUIState area = (AreaUIState)gui.GetPanel("AreaUIState");
			SceneLoader.Set(area, "buttonPrefab", StageRow());
			area.unlockedSprite = Art<Sprite>(51, "Stage");
			SceneLoader.Button(area.gameObject, "Start", area.StageButtonClicked);
			SceneLoader.Button(area.gameObject, "Home", area.PushHome);

			// The jump-engine choices share the assets that HomeUIState fills from the server's shoe settings.
			HomeUIState home = (HomeUIState)gui.GetPanel("HomeUIState");
			// The order is min, normal, power, hipower, ultra, index 0 to 4, which the
			// onStartLevelShoes fields and the jump buttons below both rely on.
			JumpParameters[] shoes = { Shoe(ref home.min, "min"), Shoe(ref home.normal, "normal"), Shoe(ref home.power, "power"),
				Shoe(ref home.hipower, "hipower"), Shoe(ref home.ultra, "ultra") };

			StageUIState stage = (StageUIState)gui.GetPanel("StageUIState");
			stage.texture2D = Art<Texture2D>(17, "Icon");
			stage.starObject = Objects(stage.gameObject, "star", 4);
			stage.blockTexture = Objects(stage.gameObject, "block", 2);
			EventDelegate.Callback[] pick = { stage.PushSelectWeaponPanel, stage.PushOptionPanel, stage.PushJumpEnginePanel };
			// texture0 to texture2 open the weapon, option and jump panels; each button also gets
			// a UITexture.
			stage.texture = pick.Select((p, i) => SceneLoader.Button(stage.gameObject, "texture" + i, p).gameObject.AddComponent<UITexture>()).ToArray();
			stage.jumpLabel = SceneLoader.Child(stage.gameObject, "jumpLabel", true, typeof(UILabel)).GetComponent<UILabel>();
			onStartLevelShoes start = stage.gameObject.AddComponent<onStartLevelShoes>();
			start.cSelected = stage.jumpLabel.gameObject;
			start.Min = shoes[0];
			start.Normal = shoes[1];
			start.Power = shoes[2];
			start.High = shoes[3];
			start.UltraShoes = shoes[4];
			// The Start button first records the selected shoes, then its added listener calls
			// StageOne.
			EventDelegate.Add(SceneLoader.Button(stage.gameObject, "Start", start.whatsCurrentlySelected).onClick, stage.StageOne);
			SceneLoader.Button(stage.gameObject, "Back", stage.PopSelf);

			SelectWeaponUIState weapon = (SelectWeaponUIState)gui.GetPanel("SelectWeaponUIState");
			SceneLoader.Button(weapon.gameObject, "normalBtn", weapon.NormalShot);
			weapon.doubleBtn = SceneLoader.Button(weapon.gameObject, "doubleBtn", weapon.DoubleShot);
			weapon.wideBtn = SceneLoader.Button(weapon.gameObject, "wideBtn", weapon.WideShot);
			weapon.lazerBtn = SceneLoader.Button(weapon.gameObject, "lazerBtn", weapon.PiercingLazer);
			weapon.shortRangeBtn = SceneLoader.Button(weapon.gameObject, "shortRangeBtn", weapon.ShortRange);
			SceneLoader.Button(weapon.gameObject, "Back", weapon.PopSelf);

			GameOptionsUIState options = (GameOptionsUIState)gui.GetPanel("GameOptionsUIState");
			options.sprites = Objects(options.gameObject, "sprite", 7);
			SceneLoader.Button(options.gameObject, "NoneBtn", () => options.Clicking("None"));
			// For example Item Magnet gives ItemMagnetBtn, which calls Clicking("Item Magnet"); a
			// foreach variable is fresh each iteration, so each lambda keeps its own.
			foreach (string o in new[] { "Item Magnet", "Homing Missile", "Energy Barrier", "Shield Barrier", "Rotating Shield", "Health Regen" })
			{
				string name = o.Replace(" ", "") + "Btn";
				SceneLoader.Set(options, name, SceneLoader.Button(options.gameObject, name, () => options.Clicking(o)));
			}
			SceneLoader.Button(options.gameObject, "Back", options.PopSelf);

			JumpEngineUIState jump = (JumpEngineUIState)gui.GetPanel("JumpEngineUIState");
			jump.sprites = Objects(jump.gameObject, "sprite", 5);
			string[] jumps = { "MiniumJumpBtn", "NormalJumpBtn", "PowerJumpBtn", "HighPowerJumpBtn", "UltraPowerJumpBtn" };
			for (int i = 0; i < jumps.Length; i++)
			{
				// The copy matters: a lambda reading shoes[i] would see i after the loop, 5, past
				// the array's end.
				JumpParameters p = shoes[i];
				SceneLoader.Set(jump, jumps[i], SceneLoader.Button(jump.gameObject, jumps[i], () => jump.onSelectShoes(p)));
			}
			SceneLoader.Button(jump.gameObject, "Back", jump.PopSelf);

			IntermissionUIState story = (IntermissionUIState)gui.GetPanel("IntermissionUIState");
			SceneLoader.Set(story, "startButton", SceneLoader.Button(story.gameObject, "startButton", story.StartGame));

			DialogPanel dialog = (DialogPanel)gui.GetPanel("DialogPanel");
			GameObject plate = SceneLoader.Child(dialog.gameObject, "namePlate", true);
			SceneLoader.Set(dialog, "namePlate", plate);
			SceneLoader.Set(dialog, "nameLabel", SceneLoader.Child(plate, "nameLabel", true, typeof(UILabel)).GetComponent<UILabel>());
			foreach (string side in new[] { "leftCharacter", "rightCharacter" })
				SceneLoader.Set(dialog, side, SceneLoader.Child(dialog.gameObject, side, false, typeof(UITexture)).GetComponent<UITexture>());
			UITexture white = SceneLoader.Child(dialog.gameObject, "whiteout", true, typeof(UITexture)).GetComponent<UITexture>();
			// The whiteout starts fully transparent.
			white.alpha = 0;
			SceneLoader.Set(dialog, "whiteout", white);
			SceneLoader.Set(dialog, "backgrounds", Art<Texture>(32, "Background").ToList());
			// One placeholder Texture per distinct character file name in the scenario rows, named
			// after that file.
			SceneLoader.Set(dialog, "portraits", Google2u.Scenario.Instance.Rows.Select(r => r._CHARACTER_FILENAME).Distinct()
				.Select(n => new Texture { name = n }).ToList());

			ClearGamePanel clear = (ClearGamePanel)gui.GetPanel("ClearGamePanel");
			// Three inactive ClearImage children; the first is set as the current one.
			clear.ClearImages = Objects(clear.gameObject, "ClearImage", 3, false, typeof(UI2DSprite)).Select(g => g.GetComponent<UI2DSprite>()).ToArray();
			SceneLoader.Set(clear, "currentClear", clear.ClearImages[0]);
			clear.AdvanceBtn = SceneLoader.Button(clear.gameObject, "AdvanceBtn", clear.OnAdvanceBtnClick);
			// AdvanceBtn starts hidden.
			clear.AdvanceBtn.gameObject.SetActive(false);
		}

		/// <summary>
		/// AreaUIState's row prefab: tagged StageUI (the panel removes its rows by tag), three stars lit or not, tap to preview.
		/// </summary>
		static StageUI StageRow()
		{
			GameObject row = Engine.NewPrefab("StageUI");
			row.tag = "StageUI";
			StageUI ui = row.AddComponent<StageUI>();
			SceneLoader.Set(ui, "starObject", Objects(row, "star", 3));
			SceneLoader.Set(ui, "nonStarObject", Objects(row, "nonStar", 3));
			EventDelegate.Add(row.AddComponent<UIButton>().onClick, ui.PushIntermissionUIState);
			// Filled after its star lists are set.
			SceneLoader.Fill(ui, row.transform, 0);
			return ui;
		}

		static JumpParameters Shoe(ref JumpParameters asset, string name)
		{
			// Fills a null field in place with a new asset named name and returns it; a field
			// already set is kept.
			return asset ?? (asset = new JumpParameters { name = name });
		}

		static GameObject[] Objects(GameObject parent, string prefix, int count, bool active = true, params Type[] types)
		{
			// Children prefix0 to prefix(count-1), active unless told otherwise.
			return Enumerable.Range(0, count).Select(i => SceneLoader.Child(parent, prefix + i, active, types)).ToArray();
		}
	}
}
