/*
 * Lists level files in a popup on show and, for the chosen name, stores it as the active level
 * before opening the level editing panel. The handler is attached after showing and removed only
 * once hiding finishes.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using System.Collections.Generic;

public class LEUpdateLevelPanel : AnimatedPanel
{
	public UIPopupList PatternPopupList;
	
	protected override void PanelWillShow()
	{
		loadPatterns();
	}
	
	protected override void PanelDidShow()
	{
		EventDelegate.Add(PatternPopupList.onChange, ShowPatternEditingPanel);
	}
	
	protected override void PanelDidHide()
	{
		EventDelegate.Remove(PatternPopupList.onChange, ShowPatternEditingPanel);
	}
	
	public void ShowPatternEditingPanel()
	{
		// A value of exactly Level is ignored, and any other choice becomes the active level.
		if (UIPopupList.current.value != "Level")
		{
			LELevelEditingPanel.ActivePattern = UIPopupList.current.value;
			LevelEditorUI.Instance.PushPanel("LevelEditingPanel");
		}
	}

	public void Back()
	{
		LevelEditorUI.Instance.PushPanel("LevelActionSelectionPanel");
	}
	
	protected void loadPatterns()
	{
		PatternPopupList.items.Clear();
		
		var folderPath = Path.Combine(Application.dataPath, "Game/LevelEditor/Levels");
		
		if(Directory.Exists(folderPath))
		{
			var folder = new DirectoryInfo(folderPath);
			var files = folder.GetFiles();
			var textFiles = files.Where(f => (f.Attributes & FileAttributes.Hidden) == 0 && f.Extension != ".meta");
			foreach (var file in textFiles)
			{
				PatternPopupList.AddItem(file.Name.Remove(file.Name.Length - 4));
			}
		}
		else
		{
			// A missing folder is created, and the popup stays empty.
			Directory.CreateDirectory( folderPath );
		}
	}
}
