/*
 * Stores the typed input as the level name before pushing the editing panel, which reads that name
 * as it shows. Back returns to the level actions.
 */
using UnityEngine;

public class LECreateLevelPanel : AnimatedPanel
{
	public UILabel InputText;

	public void SetPatternName()
	{
		LELevelEditingPanel.ActivePattern = UIInput.current.value;
		
		Debug.LogError(UIInput.current.value);
		LevelEditorUI.Instance.PushPanel( "LevelEditingPanel" );
	}

	public void Back()
	{
		LevelEditorUI.Instance.PushPanel( "LevelActionSelectionPanel" );
	}
}
