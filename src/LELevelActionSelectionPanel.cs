/*
 * Routes the level menu buttons to panels. Create and random open the same creation panel and
 * differ only in the static flag, which the level editing panel reads when it shows.
 */
using UnityEngine;

public class LELevelActionSelectionPanel : AnimatedPanel
{
	public static bool IsRandomLevel = false;
	public void CreateLevel()
	
	{
		IsRandomLevel = false;
		LevelEditorUI.Instance.PushPanel( "CreateLevelPanel" );
		
	}
	
	public void UpdateLevel()
	{
		IsRandomLevel = false;
		LevelEditorUI.Instance.PushPanel( "UpdateLevelPanel" );
	}

	public void RandomLevel()
	{
		IsRandomLevel = true;
		LevelEditorUI.Instance.PushPanel( "CreateLevelPanel" );
	}
	
	public void Back()
	{
		LevelEditorUI.Instance.PushPanel( "SelectStagePanel" );
	}
}
