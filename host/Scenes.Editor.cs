/*
 * Registers and builds the "LevelEditor" scene. It creates the editor's file folders, a pool
 * manager with two pooled obstacle units, a camera with movement, zoom and grid, an axes system,
 * and the pattern and level editors, which share one unit list. It then builds LevelEditorUI with
 * an alert panel, camera and zoom buttons, and one inactive panel per editor step. Buttons, inputs
 * and popups are wired through EventDelegates that name their target's method as a string, so each
 * method must exist on that target. The small helpers build the pieces that repeat across panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace Host
{
	public static partial class Scenes
	{
		static partial void AddEditorScene(Dictionary<string, Action<SceneLoader>> all)
		{
			all["LevelEditor"] = EditorScene;
		}

		/// <summary>
		/// The level editor (build index 0 when started with --scene LevelEditor): the panels, the two editors,
		/// the camera tools and the pooled obstacles; its files live under dataPath/Game/LevelEditor.
		/// </summary>
		static void EditorScene(SceneLoader s)
		{
			// CreateDirectory does nothing when the folder already exists, so starting the scene
			// again is harmless.
			foreach (string folder in new[] { "Patterns", "Levels" })
				Directory.CreateDirectory(Path.Combine(Application.dataPath, "Game/LevelEditor", folder));
			// Unlike the other roots, the pool manager is activated at once, before the pools
			// below are created and before Build's fill pass.
			s.Root("FastPoolManager", typeof(FastPoolManager)).SetActive(true);
			// The two units have pool ids 1 and 2 and widths 3 and 2. This same list is given to
			// both editors and both palettes, so a unit's list index is its palette index.
			List<GameObject> units = new List<GameObject> { Unit(1, 3), Unit(2, 2) };
			foreach (GameObject unit in units)
				FastPoolManager.CreatePool(unit.GetComponent<Obstacles>().FastPoolID, unit);

			GameObject cam = s.Root("Camera", typeof(Camera), typeof(MoveCamera), typeof(ZoomLevel), typeof(Grid));
			cam.transform.position = new Vector3(10, 0, -10);
			MoveCamera move = cam.GetComponent<MoveCamera>();
			move.factor = 5;
			move.startPos = -10;
			move.endPos = 200;
			move.yfactor = 2;
			// bottom copies startPos, so both are -10.
			move.bottom = move.startPos;
			move.top = 10;
			AxesSystem axes = s.Root("AxesSystem", typeof(AxesSystem)).GetComponent<AxesSystem>();
			axes.unit = 1;
			axes.number = Engine.NewPrefab("number");
			axes.number.AddComponent<TextMesh>();
			axes.number.AddComponent<Renderer>();

			PatternEditor patterns = s.Root("PatternEditor", typeof(PatternEditor)).GetComponent<PatternEditor>();
			patterns.PrefabList = units;
			patterns.LeftBoder = SceneLoader.Child(patterns.gameObject, "LeftBorder", true);
			patterns.RightBoder = SceneLoader.Child(patterns.gameObject, "RightBorder", true);
			// The right border is placed in world space at x = 20; the left border keeps its
			// creation position.
			patterns.RightBoder.transform.position = new Vector3(20, 0, 0);
			LevelEditor levels = s.Root("LevelEditor", typeof(LevelEditor)).GetComponent<LevelEditor>();
			levels.PrefabList = units;
			levels.PatternHodler = Engine.NewPrefab("PatternHolder");
			levels.PatternHodler.AddComponent<PatternHolder>();

			LevelEditorUI ui = s.Root("LevelEditorUI", typeof(LevelEditorUI)).GetComponent<LevelEditorUI>();
			// A list is given here because Panel<T> adds panels to it before Build's fill pass
			// runs.
			ui.panels = new List<PanelController>();
			ui.Blocker = SceneLoader.Child(ui.gameObject, "Blocker", false);
			AlertPanel alert = SceneLoader.Child(ui.gameObject, "AlertPanel", false, typeof(UIPanel), typeof(AlertPanel)).GetComponent<AlertPanel>();
			SceneLoader.Button(alert.gameObject, "Ok", alert.Ok);
			// cancelButton is written by reflection and holds the button's GameObject, not the
			// UIButton.
			SceneLoader.Set(alert, "cancelButton", SceneLoader.Button(alert.gameObject, "cancelButton", alert.Cancel).gameObject);
			// Each button is named after a MoveCamera method and calls that method on the camera.
			ButtonsIn(ui.gameObject, move, "Forward", "Backward", "Upward", "Down");
			ZoomLevel zoom = cam.GetComponent<ZoomLevel>();
			// The zoom controls sit under an inactive child of the UI, not under the camera.
			zoom.ZoomController = SceneLoader.Child(ui.gameObject, "ZoomController", false);
			ButtonsIn(zoom.ZoomController, zoom, "ZoomIn", "ZoomOut");

			// Buttons returns its target, so the select panel becomes the default panel while its
			// buttons are added.
			ui.defaultPanel = Buttons(Panel<LESelectStatePanel>(ui, "SelectStagePanel"), "EnterPatternEditor", "EnterLevelEditor");
			Buttons(Panel<LEPatternActionsSelectionPanel>(ui, "PatternActionSelectionPanel"), "CreatePattern", "UpdatePattern", "DeletePattern", "Back");
			Buttons(Panel<LELevelActionSelectionPanel>(ui, "LevelActionSelectionPanel"), "CreateLevel", "UpdateLevel", "RandomLevel", "Back");
			LECreatePatternPanel createPattern = Buttons(Panel<LECreatePatternPanel>(ui, "CreatePatternPanel"), "Back");
			// Both create panels use an input whose submit calls "SetPatternName" on that panel.
			createPattern.InputText = NameInput(createPattern, "SetPatternName");
			LECreateLevelPanel createLevel = Buttons(Panel<LECreateLevelPanel>(ui, "CreateLevelPanel"), "Back");
			createLevel.InputText = NameInput(createLevel, "SetPatternName");
			// The update and delete lists take no method, so Popup makes them keep their value,
			// which starts as "Pattern" or "Level".
			Buttons(Panel<LEUpdatePatternPanel>(ui, "UpdatePatternPanel"), "Back").PatternPopupList = Popup(ui.GetPanel("UpdatePatternPanel"), "PatternPopupList", true, null, "Pattern");
			Buttons(Panel<LEDeletePatternPanel>(ui, "DeletePatternPanel"), "Back").PatternPopupList = Popup(ui.GetPanel("DeletePatternPanel"), "PatternPopupList", true, null, "Pattern");
			Buttons(Panel<LEUpdateLevelPanel>(ui, "UpdateLevelPanel"), "Back").PatternPopupList = Popup(ui.GetPanel("UpdateLevelPanel"), "PatternPopupList", true, null, "Level");

			LEPatternEditingPanel editPattern = Buttons(Panel<LEPatternEditingPanel>(ui, "PatternEditingPanel"), "SavePattern", "Back");
			editPattern.LevelDragger = SceneLoader.Child(editPattern.gameObject, "LevelDragger", true, typeof(BoxCollider));
			// A drop list with a method is a menu that keeps no value; the field stores its
			// GameObject.
			editPattern.EditorDropList = Popup(editPattern, "EditorDropList", false, "OnSelectOptionChange", "").gameObject;
			// The position window's Update and Cancel call back into the pattern editor's save.
			editPattern.UpdatePosWindow = PosWindow(editPattern, axes, patterns.SaveSelectedPattern);
			Palette(editPattern, units, patterns.CreateUnit);

			LELevelEditingPanel editLevel = Buttons(Panel<LELevelEditingPanel>(ui, "LevelEditingPanel"), "SaveLevel", "Back");
			editLevel.LevelDragger = SceneLoader.Child(editLevel.gameObject, "LevelDragger", true, typeof(BoxCollider));
			editLevel.EditorDropList = Popup(editLevel, "EditorDropList", false, "OnSelectOptionChange", "").gameObject;
			editLevel.AddPatternMenuDropList = Popup(editLevel, "AddPatternMenuDropList", false, "OnSelectOptionAddPatternChange", "").gameObject;
			// PatternLoader has no method but is still made a menu, by its name check in Popup.
			editLevel.PatternLoader = Popup(editLevel, "PatternLoader", true, null, "Pattern");
			editLevel.UpdatePosWindow = PosWindow(editLevel, axes, levels.SaveSelectedPattern);
			// Each palette button calls levels.CreatePattern with its unit's index as text.
			Palette(editLevel, units, levels.CreatePattern);
			// The random window starts hidden; the picker inside it is active, so it shows
			// together with the window.
			editLevel.RandomPatternWindow = SceneLoader.Child(editLevel.gameObject, "RandomPatternWindow", false);
			PatternPicker picker = SceneLoader.Child(editLevel.RandomPatternWindow, "PatternPicker", true, typeof(PatternPicker)).GetComponent<PatternPicker>();
			editLevel.PatternPicker = Buttons(picker, "generateByChance");
			picker.Content = SceneLoader.Child(picker.gameObject, "Content", true, typeof(UIGrid));
			// The row prefab holds name and length labels and a number input that calls
			// "SetPatternNumber" on its Pattern.
			picker.Pattern = Engine.NewPrefab("Pattern");
			Pattern row = picker.Pattern.AddComponent<Pattern>();
			row.PatternNameLabel = SceneLoader.Child(row.gameObject, "Name", true, typeof(UILabel)).GetComponent<UILabel>();
			row.PatternLengthLabel = SceneLoader.Child(row.gameObject, "Length", true, typeof(UILabel)).GetComponent<UILabel>();
			row.PatternNumberLabel = NameInput(row, "SetPatternNumber");

			// Debug: the editor runs muted. The list menus, a button per file: the levels' opened by "Levels", the patterns'
			// (in place of the pattern popup) by "Patterns".
			cam.AddComponent<MuteAudio>();
			GameObject levelActions = ui.GetPanel("LevelActionSelectionPanel").gameObject;
			SceneLoader.Child(levelActions, "Levels", true, typeof(HideShowMenu)).GetComponent<HideShowMenu>().menuToEnable = ListMenu<CreateButtonsForLevelMenu, madLevelLoad>(levelActions, "LevelMenu");
			EnableScrollView patternList = SceneLoader.Child(editLevel.gameObject, "Patterns", true, typeof(EnableScrollView)).GetComponent<EnableScrollView>();
			patternList.menuToEnable = ListMenu<CreateButtonsForMenu, madPatternLoad>(editLevel.gameObject, "PatternMenu");
			// StopClickThrough is added to the pattern menu only; the level menu has none.
			patternList.menuToEnable.AddComponent<StopClickThrough>();
			patternList.menuToDisable = editLevel.PatternLoader.gameObject;
		}

		/// <summary>
		/// A hidden list menu whose buttons (TButton with a label) go in its "Grid".
		/// </summary>
		static GameObject ListMenu<TMenu, TButton>(GameObject parent, string name) where TMenu : MonoBehaviour where TButton : MonoBehaviour
		{
			// The menu starts hidden, and its button prefab is named after TButton's type, for
			// example madLevelLoad.
			GameObject menu = SceneLoader.Child(parent, name, false, typeof(TMenu));
			GameObject button = Engine.NewPrefab(typeof(TButton).Name);
			button.AddComponent<TButton>();
			SceneLoader.Child(button, "Label", true, typeof(UILabel));
			// Set throws MissingFieldException if TMenu has no field named "buttonPrefab" or
			// "grid".
			SceneLoader.Set(menu.GetComponent<TMenu>(), "buttonPrefab", button);
			SceneLoader.Set(menu.GetComponent<TMenu>(), "grid", SceneLoader.Child(menu, "Grid", true, typeof(UIGrid)));
			return menu;
		}

		static T Panel<T>(LevelEditorUI ui, string name) where T : PanelController
		{
			// Each panel is inactive, carries a UIPanel, and is registered in ui.panels in
			// creation order.
			T panel = SceneLoader.Child(ui.gameObject, name, false, typeof(UIPanel), typeof(T)).GetComponent<T>();
			ui.panels.Add(panel);
			return panel;
		}

		/// <summary>
		/// A button per method of target, named after the method.
		/// </summary>
		static T Buttons<T>(T target, params string[] methods) where T : MonoBehaviour
		{
			return ButtonsIn(target.gameObject, target, methods);
		}

		/// <summary>
		/// The same buttons under another parent (the camera's controls sit in the editor's UI).
		/// </summary>
		static T ButtonsIn<T>(GameObject parent, T target, params string[] methods) where T : MonoBehaviour
		{
			foreach (string m in methods)
				EventDelegate.Add(SceneLoader.Child(parent, m, true, typeof(UIButton)).GetComponent<UIButton>().onClick, new EventDelegate(target, m));
			return target;
		}

		/// <summary>
		/// The panel's position window; its Update and Cancel hand the unit back to the editor's save.
		/// </summary>
		static UpdatePosWindow PosWindow(PanelController panel, AxesSystem axes, UnityAction save)
		{
			UpdatePosWindow window = SceneLoader.Child(panel.gameObject, "UpdatePosWindow", false, typeof(UpdatePosWindow)).GetComponent<UpdatePosWindow>();
			window.axes = axes;
			// A fresh UnityEvent with save as its listener.
			window.caller = new UnityEvent();
			window.caller.AddListener(save);
			return Buttons(window, "UpdatePos", "Cancel", "increase", "descrease");
		}

		/// <summary>
		/// The unit palette: a button per prefab, named after it, that creates the unit (the method takes its index as text).
		/// </summary>
		static void Palette(PanelController panel, List<GameObject> units, Action<string> create)
		{
			for (int i = 0; i < units.Count; i++)
			{
				// The index is copied into a new local on each pass. Capturing i directly would
				// make every lambda see its final value, so with two units both buttons would call
				// create("2") instead of "0" and "1".
				string index = i.ToString();
				SceneLoader.Button(panel.gameObject, units[i].name, () => create(index));
			}
		}

		/// <summary>
		/// An "Input" field whose submit calls the method; returns its label.
		/// </summary>
		static UILabel NameInput(MonoBehaviour target, string method)
		{
			UIInput input = SceneLoader.Child(target.gameObject, "Input", true, typeof(UIInput)).GetComponent<UIInput>();
			input.label = SceneLoader.Child(input.gameObject, "Label", true, typeof(UILabel)).GetComponent<UILabel>();
			// Submitting the input calls the named method on target, not on the input.
			input.onSubmit.Add(new EventDelegate(target, method));
			return input.label;
		}

		/// <summary>
		/// A popup list showing value; a choice calls the method, when one is given. Drop lists and the
		/// pattern loader are menus (keep no value), so the same choice can be made again.
		/// </summary>
		static UIPopupList Popup(MonoBehaviour owner, string name, bool active, string method, string value)
		{
			UIPopupList list = SceneLoader.Child(owner.gameObject, name, active, typeof(UIPopupList)).GetComponent<UIPopupList>();
			// The value is set before onChange gets its delegate, so setting it cannot call the
			// method.
			list.value = value;
			if (method != null)
				list.onChange.Add(new EventDelegate(owner, method));
			// For example, "UpdatePatternPanel"'s list (no method) keeps its value, while
			// "EditorDropList" (with a method) and "PatternLoader" do not.
			list.keepValue = method == null && name != "PatternLoader";
			return list;
		}

		/// <summary>
		/// A pooled obstacle prefab (pool id = id) with one sprite.
		/// </summary>
		static GameObject Unit(int id, float width)
		{
			// The prefab's name, such as "Obstacle1", becomes its palette button's name.
			GameObject go = Engine.NewPrefab("Obstacle" + id);
			Obstacles o = go.AddComponent<Obstacles>();
			o.FastPoolID = id;
			o.width = width;
			SceneLoader.Child(go, "Sprite", true, typeof(SpriteRenderer));
			return go;
		}
	}
}
