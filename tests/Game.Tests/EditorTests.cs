/*
 * Drives the level editor scene through its UI: panel navigation, creating, updating and deleting
 * patterns kept as XML text files under Patterns, placing patterns into levels kept under Levels,
 * random levels built from percentage weights, and the dragger, camera and zoom controls. Helpers
 * start the scene with prepared pattern files, place things by moving the mouse and pressing
 * Space, and name new items by typing into a panel's Input and submitting it. Saved files are read
 * back with XDocument and compared with the editor's createdPattern records.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EditorTests : GameTest
	{
		/// <summary>
		/// Path prefix of every editor UI object used below.
		/// </summary>
		const string Ui = "LevelEditorUI/";
		/// <summary>
		/// Two PatternData records: pool 1 on layer 10 at (5, 0) and pool 2 on layer 20 at (12, 2),
		/// written as the contents of prepared pattern files.
		/// </summary>
		const string Rocks = "<Level><w>20</w><h>8</h><x>3.5</x><PatternData><PoolId>1</PoolId><AddLayer>10</AddLayer><Position><x>5</x><y>0</y><z>0</z></Position></PatternData>"
			+ "<PatternData><PoolId>2</PoolId><AddLayer>20</AddLayer><Position><x>12</x><y>2</y><z>0</z></Position></PatternData></Level>";

		/// <summary>
		/// kind is "Patterns" or "Levels", the two folders the editor saves into.
		/// </summary>
		string Folder(string kind)
		{
			return Path.Combine(Data, "Game", "LevelEditor", kind);
		}

		/// <summary>
		/// Files are written after the scene starts and before the 0.2 s wait; the delete test
		/// shows they appear in the editor's lists.
		/// </summary>
		void Editor(params string[] files)
		{
			Start("LevelEditor");
			foreach (string name in files)
				File.WriteAllText(Path.Combine(Folder("Patterns"), name + ".txt"), Rocks);
			Do("wait 0.2");
		}

		string Current()
		{
			return LevelEditorUI.Instance.currentPanel.name;
		}

		/// <summary>
		/// The key stays down for one 0.1 s wait so the editor's input check sees it held before it
		/// is released.
		/// </summary>
		void Press(KeyCode key)
		{
			Input.SetKey(key, true);
			Do("wait 0.1");
			Input.SetKey(key, false);
		}

		/// <summary>Points at world (x, y), lets the dragged thing follow, presses Space.</summary>
		void DropAt(float x, float y)
		{
			// The 0.2 s wait lets the dragged object follow the mouse before Space places it.
			Do("mouse " + x + " " + y, "wait 0.2");
			Press(KeyCode.Space);
		}

		void Name(string panel, string name)
		{
			// Typing alone does not name the item; Submit has to be called on the Input.
			Do("type " + Ui + panel + "/Input " + name, "call " + Ui + panel + "/Input Submit");
		}

		XElement[] Records(string kind, string name)
		{
			// Each PatternData element is one saved unit, or one placed pattern in a level file.
			return XDocument.Load(Path.Combine(Folder(kind), name + ".txt")).Root.Elements("PatternData").ToArray();
		}

		[Fact]
		public void J62_PanelsLeadToEachActionAndBack()
		{
			Editor();
			Assert.Equal(0, Application.loadedLevel);
			Assert.Equal("SelectStagePanel", Current());
			// Each pair is the button to tap and the panel that must then be current, going into
			// each action and back out again.
			string[][] steps =
			{
				new[] { "SelectStagePanel/EnterPatternEditor", "PatternActionSelectionPanel" },
				new[] { "PatternActionSelectionPanel/CreatePattern", "CreatePatternPanel" }, new[] { "CreatePatternPanel/Back", "PatternActionSelectionPanel" },
				new[] { "PatternActionSelectionPanel/UpdatePattern", "UpdatePatternPanel" }, new[] { "UpdatePatternPanel/Back", "PatternActionSelectionPanel" },
				new[] { "PatternActionSelectionPanel/DeletePattern", "DeletePatternPanel" }, new[] { "DeletePatternPanel/Back", "PatternActionSelectionPanel" },
				new[] { "PatternActionSelectionPanel/Back", "SelectStagePanel" }, new[] { "SelectStagePanel/EnterLevelEditor", "LevelActionSelectionPanel" },
				new[] { "LevelActionSelectionPanel/CreateLevel", "CreateLevelPanel" }, new[] { "CreateLevelPanel/Back", "LevelActionSelectionPanel" },
				new[] { "LevelActionSelectionPanel/UpdateLevel", "UpdateLevelPanel" }, new[] { "UpdateLevelPanel/Back", "LevelActionSelectionPanel" },
				new[] { "LevelActionSelectionPanel/Back", "SelectStagePanel" },
			};
			foreach (string[] step in steps)
			{
				Do("tap " + Ui + step[0]);
				Assert.Equal(step[1], Current());
				// After every step exactly one editor panel may be active.
				Assert.Single(LevelEditorUI.Instance.panels, p => p.gameObject.activeSelf);
			}
		}

		[Fact]
		public void J62_ReloadingTheEditorSceneLeavesOneOfEachEditorObject()
		{
			Editor();
			// Loading the scene again while its objects exist must not leave duplicates; each of
			// the three roots is counted by name.
			Application.LoadLevel("LevelEditor");
			Do("wait 0.1");
			foreach (string name in new[] { "LevelEditorUI", "LevelEditor", "PatternEditor" })
				Assert.Single(Engine.Roots(), g => g.name == name);
		}

		[Fact]
		public void J63_UnitsPlacedWithTheMouseAreSavedAndLoadedAgain()
		{
			Editor();
			Do("tap " + Ui + "SelectStagePanel/EnterPatternEditor", "tap " + Ui + "PatternActionSelectionPanel/CreatePattern");
			Name("CreatePatternPanel", "rocks");
			Assert.Equal("rocks pattern", Get<UILabel>(Ui + "PatternEditingPanel/PanelLabel").text);
			foreach (Vector2 at in new[] { new Vector2(5, 0), new Vector2(12.4f, 2.2f) })
			{
				// CreateUnit 0 and 1 give the units saved with PoolId 1 and 2, and layers 10 and
				// 20.
				Do("call PatternEditor CreateUnit " + (at.x > 6 ? 1 : 0));
				DropAt(at.x, at.y);
				// Choosing Save in the drop list confirms the unit where it was dropped; the drop
				// at (12.4, 2.2) is saved as (12, 2), snapped to whole units.
				Do("call " + Ui + "PatternEditingPanel/EditorDropList set_value Save");
			}
			Do("tap " + Ui + "PatternEditingPanel/SavePattern", "tap " + Ui + "AlertPanel/Ok");
			XElement[] saved = Records("Patterns", "rocks");
			Assert.Equal(new[] { "1 10 5 0", "2 20 12 2" }, saved.Select(d => d.Element("PoolId").Value + " " + d.Element("AddLayer").Value + " "
				+ d.Element("Position").Element("x").Value + " " + d.Element("Position").Element("y").Value));

			// Leaving with Ok clears the pattern; opening rocks again restores both units at their
			// saved places and 20, the highest layer, as the max layer.
			Do("tap " + Ui + "PatternEditingPanel/Back", "tap " + Ui + "AlertPanel/Ok");
			Assert.Empty(PatternEditor.Instance.createdPattern);
			Do("tap " + Ui + "PatternActionSelectionPanel/UpdatePattern", "call " + Ui + "UpdatePatternPanel/PatternPopupList set_value rocks");
			Assert.Equal(new[] { new Vector3(5, 0, 0), new Vector3(12, 2, 0) }, PatternEditor.Instance.createdPattern.Keys.Select(g => g.transform.position));
			Assert.Equal(20, PatternEditor.Instance.getMaxLayer());
		}

		[Fact]
		public void J63_AUnitLeftOutsideTheBordersIsDroppedAndCancelPutsAMovedOneBack()
		{
			Editor();
			Do("tap " + Ui + "SelectStagePanel/EnterPatternEditor", "tap " + Ui + "PatternActionSelectionPanel/CreatePattern");
			Name("CreatePatternPanel", "p");
			Do("call PatternEditor CreateUnit 0");
			// x 25 lies outside the pattern's borders, so Save drops the unit from the records and
			// destroys its object.
			DropAt(25, 0);
			Do("call " + Ui + "PatternEditingPanel/EditorDropList set_value Save", "wait 0.1");
			Assert.Empty(PatternEditor.Instance.createdPattern);
			Assert.Null(GameObject.Find("Obstacle1(Clone)"));

			Do("call PatternEditor CreateUnit 0");
			DropAt(4, 0);
			Do("call " + Ui + "PatternEditingPanel/EditorDropList set_value Save");
			GameObject unit = PatternEditor.Instance.createdPattern.Keys.Single();
			// Clicking a placed unit picks it up again; Cancel after moving it to (8, 1) restores
			// both its transform and its record to (4, 0).
			unit.SendMessage("OnMouseUpAsButton");
			DropAt(8, 1);
			Do("call " + Ui + "PatternEditingPanel/EditorDropList set_value Cancel");
			Assert.Equal(new Vector3(4, 0, 0), unit.transform.position);
			Assert.Equal(new Vector3(4, 0, 0), PatternEditor.Instance.createdPattern[unit].Postion);
		}

		[Fact]
		public void J64_DeletingAPatternRemovesItsFileAndListEntry()
		{
			Editor("rocks", "birds");
			Do("tap " + Ui + "SelectStagePanel/EnterPatternEditor", "tap " + Ui + "PatternActionSelectionPanel/DeletePattern");
			UIPopupList list = Get<UIPopupList>(Ui + "DeletePatternPanel/PatternPopupList");
			// The list is sorted here because the editor's order is not relied on.
			Assert.Equal(new[] { "birds", "rocks" }, list.items.OrderBy(i => i));
			Do("call " + Ui + "DeletePatternPanel/PatternPopupList set_value rocks");
			Assert.Equal("Do you want to delete rocks pattern ?", Get<UILabel>(Ui + "AlertPanel/messageLabel").text);
			// Confirming removes both the file and the list entry, leaving only birds.
			Do("tap " + Ui + "AlertPanel/Ok");
			Assert.False(File.Exists(Path.Combine(Folder("Patterns"), "rocks.txt")));
			Assert.Equal(new[] { "birds" }, list.items);
		}

		[Fact]
		public void J65_PatternsPlacedInALevelAreSavedAtTheirPlaceAndReopened()
		{
			Editor("rocks");
			Do("tap " + Ui + "SelectStagePanel/EnterLevelEditor", "tap " + Ui + "LevelActionSelectionPanel/CreateLevel");
			Name("CreateLevelPanel", "level1");
			Do("call " + Ui + "LevelEditingPanel/PatternLoader set_value rocks");
			// Each unit's x in the level is its pattern x plus 20.5 for this drop: 5 becomes 25.5
			// and 12 becomes 32.5.
			DropAt(20, 0);
			// Escape once the pattern is placed cancels nothing.
			Press(KeyCode.Escape);
			Do("call " + Ui + "LevelEditingPanel/AddPatternMenuDropList set_value Save", "wait 0.1");
			// Only keys whose objects still exist are counted: the two units of one rocks pattern.
			Assert.Equal(2, LevelEditor.Instance.createdPattern.Keys.Count(g => g != null));
			Do("call " + Ui + "LevelEditingPanel/PatternLoader set_value rocks");
			Do("mouse 40 0", "wait 0.2");
			// Escape while a second pattern is still being dragged cancels it, so no PatternHolder
			// clone is left.
			Press(KeyCode.Escape);
			Do("wait 0.1");
			Assert.Null(GameObject.Find("PatternHolder(Clone)"));
			Do("tap " + Ui + "LevelEditingPanel/SaveLevel", "tap " + Ui + "AlertPanel/Ok");

			XElement level = XDocument.Load(Path.Combine(Folder("Levels"), "level1.txt")).Root;
			// A hand-placed level is saved with auto="false"; random levels are saved with "true".
			Assert.Equal("false", level.Attribute("auto").Value);
			Assert.Equal(new[] { "1 25.5", "2 32.5" }, level.Elements("PatternData").Select(d => d.Element("PoolId").Value + " " + d.Element("Position").Element("x").Value));

			// Leaving clears the placed units from the scene; UpdateLevel then rebuilds them from
			// level1.txt at the same x values.
			Do("tap " + Ui + "LevelEditingPanel/Back", "tap " + Ui + "AlertPanel/Ok", "wait 0.1");
			Assert.Null(GameObject.Find("Obstacle1(Clone)"));
			Do("tap " + Ui + "LevelActionSelectionPanel/UpdateLevel", "call " + Ui + "UpdateLevelPanel/PatternPopupList set_value level1");
			Assert.Equal("LevelEditingPanel", Current());
			Assert.Equal(new[] { 25.5f, 32.5f }, LevelEditor.Instance.createdPattern.Values.Select(d => d.Postion.x));
		}

		/// <summary>The files hold invariant numbers (a decimal point); a comma-decimal culture reads them at their place.</summary>
		[Fact]
		public void J65_PatternsAndLevelsWithDecimalPointsOpenAtTheirPlaceUnderACommaCulture()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			// CurrentCulture applies to the whole thread, so it is restored in finally even when
			// an assert fails, to keep later tests unaffected.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Editor();
				// The decimals use a point; read with de-DE rules they would be misparsed, yet the
				// units must load at exactly (12.5, 2.5).
				File.WriteAllText(Path.Combine(Folder("Patterns"), "rocks.txt"), Rocks.Replace("<x>12</x><y>2</y>", "<x>12.5</x><y>2.5</y>"));
				Do("tap " + Ui + "SelectStagePanel/EnterPatternEditor", "tap " + Ui + "PatternActionSelectionPanel/UpdatePattern",
					"call " + Ui + "UpdatePatternPanel/PatternPopupList set_value rocks");
				Assert.Equal(new[] { new Vector3(5, 0, 0), new Vector3(12.5f, 2.5f, 0) }, PatternEditor.Instance.createdPattern.Keys.Select(g => g.transform.position));

				Do("tap " + Ui + "PatternEditingPanel/Back", "tap " + Ui + "AlertPanel/Ok", "tap " + Ui + "PatternActionSelectionPanel/Back",
					"tap " + Ui + "SelectStagePanel/EnterLevelEditor", "tap " + Ui + "LevelActionSelectionPanel/CreateLevel");
				Name("CreateLevelPanel", "level1");
				Do("call " + Ui + "LevelEditingPanel/PatternLoader set_value rocks");
				DropAt(20, 0);
				Do("call " + Ui + "LevelEditingPanel/AddPatternMenuDropList set_value Save", "tap " + Ui + "LevelEditingPanel/SaveLevel", "tap " + Ui + "AlertPanel/Ok",
					"tap " + Ui + "LevelEditingPanel/Back", "tap " + Ui + "AlertPanel/Ok", "wait 0.1",
					"tap " + Ui + "LevelActionSelectionPanel/UpdateLevel", "call " + Ui + "UpdateLevelPanel/PatternPopupList set_value level1");
				// Both saved and reloaded as invariant numbers: 5 + 20.5 = 25.5 and 12.5 + 20.5 =
				// 33.
				Assert.Equal(new[] { 25.5f, 33f }, LevelEditor.Instance.createdPattern.Values.Select(d => d.Postion.x));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void J66_WeightsUpTo100AreSavedAsARandomLevelWhileThePickerIsOpen()
		{
			Editor("rocks", "birds");
			Do("tap " + Ui + "SelectStagePanel/EnterLevelEditor", "tap " + Ui + "LevelActionSelectionPanel/RandomLevel");
			Name("CreateLevelPanel", "random1");
			Pattern[] rows = PatternPicker.Instance.PatternList.OrderBy(p => p.PatternName).ToArray();
			Assert.Equal(new[] { "birds", "rocks" }, rows.Select(p => p.PatternName));
			// Birds gets 70; rocks gets 40, which would bring the total to 110, then 30; only the
			// 30 is kept and the total reads 100.
			foreach (var (row, weight) in new[] { (rows[0], "70"), (rows[1], "40"), (rows[1], "30") })
			{
				UIInput input = row.GetComponentInChildren<UIInput>();
				input.value = weight;
				input.Submit();
			}
			Assert.Equal("Pecentage: 100", Get<UILabel>(Ui + "LevelEditingPanel/RandomPatternWindow/PatternPicker/TotalLength").text);
			Do("tap " + Ui + "LevelEditingPanel/SaveLevel", "tap " + Ui + "AlertPanel/Ok");

			XElement level = XDocument.Load(Path.Combine(Folder("Levels"), "random1.txt")).Root;
			// A random level is flagged auto="true" and keeps pattern names with their percentages
			// rather than positions.
			Assert.Equal("true", level.Attribute("auto").Value);
			Assert.Equal(new[] { "birds 70", "rocks 30" }, level.Elements("PatternData").Select(d => d.Element("PatternName").Value + " " + d.Element("Percentage").Value).OrderBy(s => s));
		}

		[Fact]
		public void J66_PatternsGeneratedByChanceAreAddedWithTheirUnitsLayers()
		{
			Editor("rocks");
			Do("tap " + Ui + "SelectStagePanel/EnterLevelEditor", "tap " + Ui + "LevelActionSelectionPanel/RandomLevel");
			Name("CreateLevelPanel", "random1");
			UIInput input = PatternPicker.Instance.PatternList.Single().GetComponentInChildren<UIInput>();
			input.value = "100";
			input.Submit();
			Do("tap " + Ui + "LevelEditingPanel/RandomPatternWindow/PatternPicker/generateByChance");
			// With rocks at 100% every generated pattern is rocks; 16 units means 8 copies of its
			// 2 units.
			Assert.Equal(16, LevelEditor.Instance.createdPattern.Count);
			// Each generated unit keeps its pattern's layer, so only 10 and 20 occur.
			Assert.Equal(new[] { 10, 20 }, LevelEditor.Instance.createdPattern.Values.Select(d => d.AddLayer).Distinct().OrderBy(l => l));
		}

		[Fact]
		public void J67_DraggerSnapsToAxesUnitsAndTheWindowCameraAndZoomMoveWithinLimits()
		{
			Editor();
			Do("tap " + Ui + "SelectStagePanel/EnterPatternEditor", "tap " + Ui + "PatternActionSelectionPanel/CreatePattern");
			Name("CreatePatternPanel", "p");
			Do("tap " + Ui + "PatternEditingPanel/Obstacle1");
			// The blocker stays up while a newly chosen unit has not yet followed the mouse.
			Assert.True(LevelEditorUI.Instance.Blocker.activeSelf);
			Do("mouse 3.4 1.6", "wait 0.2");
			GameObject unit = PatternEditor.Instance.SelectedObject;
			// The dragger snaps to whole units: (3.4, 1.6) becomes (3, 2).
			Assert.Equal(new Vector2(3, 2), (Vector2)unit.transform.position);
			Assert.False(LevelEditorUI.Instance.Blocker.activeSelf);
			Press(KeyCode.Space);
			Assert.True(Get<UIPopupList>(Ui + "PatternEditingPanel/EditorDropList").gameObject.activeSelf);
			const string Window = Ui + "PatternEditingPanel/UpdatePosWindow";
			Do("call " + Ui + "PatternEditingPanel/EditorDropList set_value Update", "type " + Window + "/XInputField 9",
				"type " + Window + "/YInputField -1", "type " + Window + "/layer 35", "tap " + Window + "/UpdatePos");
			Assert.Equal(new Vector3(9, -1, 0), unit.transform.position);
			Assert.Equal(new Vector2(9, -1), (Vector2)PatternEditor.Instance.createdPattern[unit].Postion);
			Assert.Equal(10, unit.GetComponent<Obstacles>().addLayer);
			Assert.False(S.Find(Window).activeSelf);

			Camera cam = Camera.main;
			// Six rounds of each button are enough to reach the limits: the camera stops at x -5
			// and y 8, and the zoom at orthographic size 1.
			for (int i = 0; i < 6; i++)
				Do("tap " + Ui + "Backward", "tap " + Ui + "Upward", "tap " + Ui + "ZoomController/ZoomIn");
			Assert.Equal(new Vector3(-5, 8, -10), cam.transform.position);
			Assert.Equal(1f, cam.orthographicSize);
			Do("wait 0.2");
			Assert.False(LevelEditorUI.Instance.Blocker.activeSelf);
		}
	}
}
