/*
 * Entry menu of the editor: showing it stops the background sound source, and its buttons open the
 * pattern or level action menus.
 */
using UnityEngine;

public class LESelectStatePanel : AnimatedPanel {
	
	protected override void PanelWillShow()
	{
		base.PanelWillShow();
		SoundManager.Instance.BackgroundSoundSource.Stop();
	}
		
	public void EnterPatternEditor()
	{
		LevelEditorUI.Instance.PushPanel("PatternActionSelectionPanel");
	}
	
	public void EnterLevelEditor()
	{
		LevelEditorUI.Instance.PushPanel("LevelActionSelectionPanel");
	}
}
