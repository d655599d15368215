/*
 * Fills the inherited pattern popup on show and, once the user confirms, deletes the picked
 * pattern's .txt file and refreshes the list. The delete handler is attached after the panel has
 * shown and detached as it starts hiding.
 */
using UnityEngine;
using System.IO;

public class LEDeletePatternPanel : LEUpdatePatternPanel
{
	public static LEDeletePatternPanel Instance;

	protected override void PanelWillShow()
	{
		loadPatterns();
	}

	protected override void PanelDidShow()
	{
		EventDelegate.Add(PatternPopupList.onChange, DeletePattern);
	}

	protected override void PanelWillHide()
	{
		EventDelegate.Remove(PatternPopupList.onChange, DeletePattern);
	}

	public void DeletePattern()
	{
		// The value is read now, inside the change callback, and captured for the dialog's answer.
		var selectedFile = UIPopupList.current.value;
		AlertPanel.Show(("Do you want to delete " + selectedFile) + " pattern ?", isSure =>
		{
			if (isSure)
			{
				// Delete path
				if (File.Exists(Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns/" + selectedFile + ".txt")))
				{
					File.Delete(Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns/" + selectedFile + ".txt"));
						loadPatterns();
				}
			}
		});
	}
	public void Back()
	{
		LevelEditorUI.Instance.PushPanel("PatternActionSelectionPanel");
	}
}
