using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stack of panels. A push hides the shown panels of the stack (unless the new one goes on top of
/// them) and shows the new one; popping the top shows the one below again if it was hidden.
/// </summary>
public class PanelStack : MonoBehaviour
{
	private readonly List<PanelController> stack = new List<PanelController>();

	public PanelController currentPanel
	{
		get { return stack.Count > 0 ? stack[stack.Count - 1] : null; }
	}

	public void PushPanel(PanelController panel)
	{
		PushPanel(panel, false);
	}

	/// <summary>
	/// A panel already in the stack moves to the top; if it is showing, it is hidden and shown
	/// again, so each show stays matched by a hide.
	/// </summary>
	protected void PushPanel(PanelController panel, bool onTop)
	{
		if (panel == null)
			return;

		foreach (PanelController shown in stack.ToArray())
		{
			if (shown != null && shown.IsShowing && (!onTop || shown == panel))
				shown.Hide();
		}
		stack.Remove(panel);
		stack.Add(panel);
		panel.owner = this;
		panel.Show();
	}

	public void PopPanel(PanelController panel)
	{
		if (panel == null || !stack.Contains(panel))
			return;

		bool wasTop = panel == currentPanel;
		stack.Remove(panel);
		if (panel.IsShowing)
			panel.Hide();

		PanelController top = currentPanel;
		if (wasTop && top != null && !top.IsShowing)
			top.Show();
	}

	public void PopPanel()
	{
		PopPanel(currentPanel);
	}
}
