using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's panel stack. Panels are looked up by GameObject name in panels.
/// </summary>
public class GameGui : PanelStack
{
	private static GameGui _instance;

	/// <summary>
	/// Subclasses declare their own Awake, so the instance is also looked up on first use.
	/// </summary>
	public static GameGui instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<GameGui>();
			return _instance;
		}
	}

	/// <summary>
	/// Id of the last news item the player opened.
	/// </summary>
	public static string NewsID
	{
		get { return PlayerPrefs.GetString("NewsID"); }
		set { PlayerPrefs.SetString("NewsID", value); }
	}

	public List<PanelController> panels = new List<PanelController>();

	public PanelController defaultPanel;

	public PanelController lastPanel;

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		if (defaultPanel != null)
			PushPanel(defaultPanel);
	}

	public PanelController GetPanel(string panelName)
	{
		return panels.Where(s => (bool)s).FirstOrDefault(s => s.name == panelName);
	}

	public void PushPanel(string panelName)
	{
		PanelController panel = GetPanel(panelName);
		if (panel == null)
			Debug.LogError("No panel named " + panelName);
		// Read before the push, so lastPanel is the panel being covered.
		lastPanel = currentPanel;
		PushPanel(panel);
	}

	/// <summary>
	/// Shows the panel over the current one, which stays shown.
	/// </summary>
	public void PushPanelOnTop(string panelName)
	{
		PushPanel(GetPanel(panelName), true);
	}

	public void PopPanel(string panelName)
	{
		PopPanel(GetPanel(panelName));
	}
}
