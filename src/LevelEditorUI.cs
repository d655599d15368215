/*
 * Keeps one persistent panel stack for the level editor. The first instance survives scene loads,
 * later copies destroy themselves, and Start pushes the default panel. Panels can be pushed or
 * popped by name through the panels list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;

public class LevelEditorUI : PanelStack
{
	public  List<PanelController> panels;

	public  PanelController lastPanel;

	public  PanelController defaultPanel;

	public static LevelEditorUI Instance;

	public GameObject Blocker;

	void Awake ()
	{
		// A second copy removes its whole GameObject, panels included.
		if (Instance != null) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (this);
			Instance = this;
		}
	}

	void Start ()
	{
		if (defaultPanel != null) {
			PushPanel (defaultPanel);
		}
	}

	public virtual  void PushPanel (string panelName)
	{
		PanelController panel = GetPanel (panelName);
		// This line and the log below read currentPanel, so a panel must already be on the stack.
		lastPanel = currentPanel;
		
		Debug.LogError ("LAST PANEL : " + lastPanel.name);
		PushPanel (panel);
	}

	public PanelController GetPanel (string panelName)
	{
		// The bool cast skips destroyed or empty entries; an unknown name gives null.
		return panels.Where (s => (bool)s).FirstOrDefault (s => s.name == panelName);
	}

	public virtual  void PopPanel (string panelName)
	{
		PanelController panel = GetPanel (panelName);

		PopPanel (panel);
	}
}
