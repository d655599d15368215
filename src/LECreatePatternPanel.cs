/*
 * Stores the typed input as the active pattern name, then opens the pattern editing panel, which
 * reads it as it shows. Back returns to the pattern actions.
 */
using UnityEngine;

public class LECreatePatternPanel : AnimatedPanel
{
	public UILabel InputText;
	
	public void SetPatternName()
	{
		LEPatternEditingPanel.ActivePattern = UIInput.current.value;

		Debug.LogError(UIInput.current.value);
		LevelEditorUI.Instance.PushPanel( "PatternEditingPanel" );
	}
	
	public void Back()
	{
		LevelEditorUI.Instance.PushPanel( "PatternActionSelectionPanel" );
	}
}
