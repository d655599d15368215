/*
 * Routes the pattern menu's create, update and delete buttons to their panels by name, logging
 * each choice at error level. Back returns to stage selection.
 */
using UnityEngine;

public class LEPatternActionsSelectionPanel : AnimatedPanel
{
	public void CreatePattern()
	{
		Debug.LogError("CREATE AN EXISTED PATTERN");
		LevelEditorUI.Instance.PushPanel("CreatePatternPanel");
	}
	
	public void UpdatePattern()
	{
		Debug.LogError("UPDATE AN EXISTED PATTERN");
		LevelEditorUI.Instance.PushPanel("UpdatePatternPanel");
	}

	public void DeletePattern()
	{
		Debug.LogError("DELETE AN EXISTED PATTERN");
		LevelEditorUI.Instance.PushPanel("DeletePatternPanel");
	}

	public void Back()
	{
		LevelEditorUI.Instance.PushPanel("SelectStagePanel");
	}

}
