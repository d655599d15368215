/*
 * Drives the pattern editing screen. Showing it enables scrolling, titles the panel with the
 * active pattern name, loads that pattern's file if it exists and shows the pattern bounds, and
 * hiding undoes these steps and resets the name. Option choices and the Save and Back dialogs act
 * on the pattern editor singleton while the blocker covers the UI.
 */
using UnityEngine;
using System.IO;
using System;

public class LEPatternEditingPanel : AnimatedPanel
{
	public static LEPatternEditingPanel Instance;
	public GameObject LevelDragger;
	public GameObject EditorDropList;
	public UILabel PanelLabel;
	public UpdatePosWindow UpdatePosWindow;
	public GameObject PatternBounder;
	public static string ActivePattern = "Default Pattern Name";
	
	void Awake()
	{
		// This code makes sure that this behaviour is a singleton and will not get clobbered when
		// a new level is loaded.
		if (Instance != null)
			DestroyImmediate(this);
		else
		{
			DontDestroyOnLoad(this);
			Instance = this;
		}
	}
	
	protected override void PanelWillShow()
	{
		base.PanelWillShow();

		DoEnableScroll(true);
		
		PanelLabel.text = ActivePattern + " pattern";
		checkCreateOrUpdate();
		
		PatternBounder.SetActive(true);
	}

	protected override void PanelWillHide()
	{
		base.PanelWillHide();
		
		DoEnableScroll(false);
		ShowEditorDropList(false);
		
		PatternBounder.SetActive(false);
		// The next caller must set ActivePattern again before pushing this panel.
		ActivePattern = "Default Pattern Name";
	}
	
	private void checkCreateOrUpdate()
	{
		// A pattern named Spiral is looked up at Game/LevelEditor/Patterns/Spiral.txt under the
		// data path; if there is no such file, nothing is loaded.
		if (File.Exists(Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns/" + ActivePattern + ".txt")))
		{
			// If file found, load level
			PatternEditor.Instance.Load();
		}
	}
	
	/// <summary>
	/// Update leaves pattern creation off while the position window edits the selected object, and
	/// the other options turn it back on.
	/// </summary>
	public void OnSelectOptionChange()
	{
		if (UIPopupList.current.value.Equals("Delete"))
		{
			PatternEditor.Instance.DeleteSelectedPattern();
			PatternEditor.Instance.SetCreatePatternSelectable(true);
		}
		
		if(UIPopupList.current.value.Equals("Save"))
		{
			PatternEditor.Instance.SaveSelectedPattern();
			PatternEditor.Instance.SetCreatePatternSelectable(true);
		}
		
		if (UIPopupList.current.value.Equals("Cancel"))
		{
			PatternEditor.Instance.CancelUpdateSelectedPattern();
			PatternEditor.Instance.SetCreatePatternSelectable(true);
		}
		
		if (UIPopupList.current.value.Equals("Update"))
		{
			UpdatePosWindow.gameObject.SetActive(true);
			PatternEditor.Instance.SetCreatePatternSelectable(false);
			UpdatePosWindow.AssignObject(PatternEditor.Instance.SelectedObject);
		}
		
		ShowEditorDropList(false);
		DoEnableScroll(true);
	}
	
	public void ShowEditorDropList(bool isVisible)
	{
		EditorDropList.SetActive(isVisible);
	}
	
	/// <summary>
	/// The order matters because GetComponentInChildren without the include-inactive flag skips
	/// inactive objects. Enabling activates the dragger before finding its collider, and disabling
	/// turns the collider off while the dragger is still active.
	/// </summary>
	public void DoEnableScroll(bool scrollable)
	{
		if(scrollable)
		{
			LevelDragger.SetActive(scrollable);
			LevelDragger.GetComponentInChildren<BoxCollider>().enabled = scrollable;
		}
		else
		{
			LevelDragger.GetComponentInChildren<BoxCollider>().enabled = scrollable;
			LevelDragger.SetActive(scrollable);
		}
	}

	public void Back()
	{
		LevelEditorUI.Instance.Blocker.SetActive( true );
		 AlertPanel.Show("Do you want to quit Pattern Editor?!", willQuit =>
		{
			if(willQuit)
			{
				PatternEditor.Instance.ClearAll();
				LevelEditorUI.Instance.PushPanel("PatternActionSelectionPanel");
			}
			LevelEditorUI.Instance.Blocker.SetActive(false);
		});
	}

	public void SavePattern()
	{
		LevelEditorUI.Instance.Blocker.SetActive( true );
		PatternEditor.Instance.SetCreatePatternSelectable(false);
		// Selection is off while the dialog is open, and both answers end with the final call
		// switching it back on.
		AlertPanel.Show("Do you want to save " + ActivePattern + " pattern ?", willSave =>
		{
			if(willSave)
			{
				PatternEditor.Instance.Save();
			}
			else
			{
				PatternEditor.Instance.SetCreatePatternSelectable(false);
			}
			
			LevelEditorUI.Instance.Blocker.SetActive(false);
			
			PatternEditor.Instance.SetCreatePatternSelectable(true);
			
		});
		
	}
}
