/*
 * Drives the level editing screen. On show it titles the panel with the active level name, then
 * either prepares random generation through the pattern picker or switches to the craft window.
 * The craft window lists pattern files, enables scrolling and loads an existing level file. Popup
 * choices load, save, delete, cancel or reposition patterns through the level editor, and Save and
 * Back wait on a confirmation dialog while the blocker covers the UI.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

public class LELevelEditingPanel : AnimatedPanel
{
	public GameObject LevelDragger;
	public GameObject EditorDropList;
	public GameObject AddPatternMenuDropList;
	public UIPopupList PatternLoader;
	public UILabel PanelLabel;
	public GameObject UnitPanel;
	public GameObject RandomPatternWindow;
	public PatternPicker PatternPicker;
	public UpdatePosWindow UpdatePosWindow;
	public GameObject levelBounder;

	private GameObject[] patternObjects;
	
	public static LELevelEditingPanel Instance;
	
	/// <summary>
	/// Root of the pattern group placed from the popup; the Cancel option destroys it and clears
	/// this field.
	/// </summary>
	public GameObject CurrentPatternLoaded = null;
	
	/// <summary>
	/// Set by the create and update panels before this panel is pushed, and reset on hide.
	/// </summary>
	public static string ActivePattern = "Default Level Name";
	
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

		PanelLabel.text = ActivePattern + " level";

		// Random mode hides the pattern popup and the unit panel, shows the random window, and
		// stops scrolling if the dragger is active.
		if(LELevelActionSelectionPanel.IsRandomLevel)
		{
			PatternLoader.gameObject.SetActive(false);
			RandomPatternWindow.SetActive(true);
			UnitPanel.SetActive(false);
			
			
			if(LevelDragger.activeInHierarchy)
			{
				DoEnableScroll(false);
			}
			
			PatternPicker.LoadPatterns();
		}
		else
		{
			ChangeToCraftWindow();
		}
		
		levelBounder.SetActive(true);
	}
	
	public void ChangeToCraftWindow()
	{
		// The selection handler is removed here and is re-added only by PanelDidShow.
		EventDelegate.Remove(PatternLoader.onChange, OnSelectPattern);
		
		PatternLoader.gameObject.SetActive(true);
		RandomPatternWindow.SetActive(false);
		
		PatternLoader.gameObject.SetActive(true);
		UnitPanel.SetActive(true);
		LoadPatterns();
		
		DoEnableScroll(true);
		
		checkCreateOrUpdate();

	}

	protected override void PanelDidShow()
	{
		EventDelegate.Add(PatternLoader.onChange, OnSelectPattern);
	}
	
	/// <summary>
	/// The default name is restored here, so the next caller must set ActivePattern before pushing
	/// this panel again.
	/// </summary>
	protected override void PanelWillHide()
	{
		base.PanelWillHide();

		DoEnableScroll(false);
		ShowEditorDropList(false);

		EventDelegate.Remove(PatternLoader.onChange, OnSelectPattern);
		ActivePattern = "Default Level Name";

		levelBounder.SetActive(false);
	}
	
	private void checkCreateOrUpdate()
	{
			// A level named Castle maps to Game/LevelEditor/Levels/Castle.txt under the data path;
			// if there is no such file, nothing is loaded.
			if (File.Exists(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/" + ActivePattern + ".txt")))
			{
				// If file found, load level
				LevelEditor.Instance.LoadLevel();
			}
	}
	
	public void ShowEditorDropList(bool isVisible)
	{
		EditorDropList.SetActive(isVisible);
	}
	
	public void ShowPatternMenuDropList(bool isVisible)
	{
		AddPatternMenuDropList.SetActive(isVisible);
	}
	public void DoEnableScroll(bool scrollable)
	{
		LevelDragger.SetActive(scrollable);
		// Passing true also searches inactive children, so the collider is found even when the
		// dragger has just been deactivated.
		LevelDragger.GetComponentInChildren<BoxCollider>(true).enabled = scrollable;
		
	}
	/// <summary>
	/// Each option is tested separately. Update keeps pattern creation off while the position
	/// window edits the selected object, and the other options turn it back on. Every path closes
	/// the list, restores scrolling and hides the blocker.
	/// </summary>
	public void OnSelectOptionChange()
	{
		if (UIPopupList.current.value.Equals("Delete"))
		{
			LevelEditor.Instance.DeleteSelectedPattern();
			LevelEditor.Instance.SetCreatePatternSelectable(true);
		}
		if(UIPopupList.current.value.Equals("Save"))
		{
			LevelEditor.Instance.SaveSelectedPattern();
			LevelEditor.Instance.SetCreatePatternSelectable(true);
		}
		if (UIPopupList.current.value.Equals("Cancel"))
		{
			LevelEditor.Instance.CancelUpdateSelectedPattern();
			LevelEditor.Instance.SetCreatePatternSelectable(true);
		}
		if (UIPopupList.current.value.Equals("Update"))
		{
			UpdatePosWindow.gameObject.SetActive(true);
			LevelEditor.Instance.SetCreatePatternSelectable(false);
			UpdatePosWindow.AssignObject(LevelEditor.Instance.SelectedObject);
		}
		
		ShowEditorDropList(false);
		DoEnableScroll(true);
		LevelEditorUI.Instance.Blocker.SetActive(false);
	}
	
	public void OnSelectOptionAddPatternChange()
	{
	
		Debug.Log("Current Value for If is: " + UIPopupList.current.value);
		
		if(UIPopupList.current.value.Equals("Save"))
		{
			Transform[] children = CurrentPatternLoaded.transform.GetComponentsInChildren<Transform>();
			
			Debug.Log("Made it past the IF");
			patternObjects = new GameObject[CurrentPatternLoaded.transform.childCount];
			for(int i = 0; i < CurrentPatternLoaded.transform.childCount; i++)
			{
				patternObjects[i] = CurrentPatternLoaded.transform.GetChild(i).gameObject;
			}
			
			foreach (GameObject pattern in patternObjects){
				// Each child becomes the editor's selection so that SaveSelectedPattern acts on
				// it, and then its collider is switched back on.
				LevelEditor.Instance.SelectedObject = pattern;
				LevelEditor.Instance.SaveSelectedPattern();
				Collider ourCol = pattern.GetComponent<Collider>();
				ourCol.enabled = true;
			}
			
			foreach (Transform child in children)
			{
				if ( child.transform.parent == gameObject.transform)
				{
					Debug.Log("The IF in the foreach");
					LevelEditor.Instance.AddPatternGO(child.gameObject);
				}
				
			}
			
			Debug.Log("DetachingChildren");
			// Detaching leaves the saved objects in the scene at the root before the empty group
			// object is destroyed.
			CurrentPatternLoaded.transform.DetachChildren();
			DestroyObject(CurrentPatternLoaded);
		}
		
		// Cancel discards the whole loaded group, and the Unity null check skips this when nothing
		// is loaded.
		if(UIPopupList.current.value.Equals("Cancel") && CurrentPatternLoaded)
		{
			Destroy(CurrentPatternLoaded);
			CurrentPatternLoaded = null;
		} 
		
		ShowPatternMenuDropList(false);
		DoEnableScroll(true);
		LevelEditorUI.Instance.Blocker.SetActive(false);
	}
	
	public void Back()
	{
		LevelEditorUI.Instance.Blocker.SetActive( true );
		AlertPanel.Show("Do you want to quit Level Editor", willQuit =>
		{
			if(willQuit)
			{
				LevelEditor.Instance.ClearAll();
				LevelEditorUI.Instance.PushPanel("LevelActionSelectionPanel");
			}
			LevelEditorUI.Instance.Blocker.SetActive(false);
		});
	}
	
	public void LoadPatterns()
	{
		PatternLoader.items.Clear();
		
		var folderPath = Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns");
		
		if(Directory.Exists(folderPath))
		{
			var folder = new DirectoryInfo(folderPath);
			var files = folder.GetFiles();
			var textFiles = files.Where(f => (f.Attributes & FileAttributes.Hidden) == 0 && f.Extension != ".meta");
			foreach (var file in textFiles)
			{
				// Drops the last four characters, which removes a three-letter extension:
				// Zigzag.txt becomes Zigzag.
				PatternLoader.AddItem(file.Name.Remove(file.Name.Length - 4));
			}
		}
		else
		{
			Debug.LogError("Don't exist this folder !!!");
		}
	}

	public void OnSelectPattern()
	{
		LevelEditor.Instance.LoadPatternGO(UIPopupList.current.value);
	}

	public void SaveLevel()
	{
		LevelEditorUI.Instance.Blocker.SetActive( true );
		LevelEditor.Instance.SetCreatePatternSelectable(false);
		// Pattern selection stays off while the dialog is open and is switched on again whichever
		// answer is given.
		AlertPanel.Show("Do you want to save " + ActivePattern + " level ?", willSave =>
		{
			if(willSave)
			{
				LevelEditor.Instance.SaveLevel();
			}
			else
			{
				LevelEditor.Instance.SetCreatePatternSelectable(true);
			}
			
			LevelEditorUI.Instance.Blocker.SetActive(false);
			LevelEditor.Instance.SetCreatePatternSelectable(true);

			
		});
	}
}
