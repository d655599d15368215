/*
 * Fills a popup with the names of the pattern files in the LevelEditor Patterns folder each time
 * the panel is about to show, and opens the pattern editing panel for the name the user picks. The
 * change handler is added after the panel has shown and removed after it hides, so picking a name
 * only opens the editor while the panel is visible.
 */
using UnityEngine;
using System.Xml.Linq;
using System.Linq;
using System.IO;

public class LEUpdatePatternPanel : AnimatedPanel
{
	public UIPopupList PatternPopupList;

	protected override void PanelWillShow()
	{
		base.PanelWillShow();
		loadPatterns();
		
	}

	protected override void PanelDidShow()
	{
		base.PanelDidShow();
		
		EventDelegate.Add(PatternPopupList.onChange, ShowPatternEditingPanel);
	}
	
	protected override void PanelDidHide()
	{
		base.PanelDidHide();
		
		EventDelegate.Remove(PatternPopupList.onChange, ShowPatternEditingPanel);
	}

	public void ShowPatternEditingPanel()
	{
		
		// The value "Pattern" opens nothing; any other value becomes the active pattern name
		// before the editing panel is pushed.
		if (UIPopupList.current.value != "Pattern")
		{
			
			LEPatternEditingPanel.ActivePattern = UIPopupList.current.value;
			LevelEditorUI.Instance.PushPanel("PatternEditingPanel");
		}
		
		
		
	}


	public void Back()
	{
		LevelEditorUI.Instance.PushPanel("PatternActionSelectionPanel");
	}


	protected void loadPatterns()
	{

		// The list is rebuilt from scratch on each show, so files added or removed since the last
		// visit are reflected.
		PatternPopupList.items.Clear();

		string buildingsPath = Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns");



		if (Directory.Exists(buildingsPath))
		{
			DirectoryInfo dif = new DirectoryInfo(buildingsPath);
			FileInfo[] info = dif.GetFiles();
			// Hidden files and the .meta files that sit beside assets are left out of the list.
			var fileList = from f in info where (f.Attributes & FileAttributes.Hidden) == 0 && f.Extension != ".meta" select f;
			foreach (FileInfo f in fileList)
			{
				// Drops the last four characters, so "Tower.txt" shows as "Tower"; LoadPatternGO
				// appends ".txt" again when it loads the file.
				PatternPopupList.AddItem(f.Name.Remove(f.Name.Length-4));
				
				
			}

		}
		else
		{
			// A missing folder is created, and the list stays empty.
			Directory.CreateDirectory(buildingsPath);
		}
	}


}
