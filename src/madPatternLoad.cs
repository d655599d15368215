/*
 * Clicking loads the pattern named by the row's label into the level editor and raises the
 * blocker, and hovering lowers it again.
 */
using UnityEngine;

public class madPatternLoad : MonoBehaviour {
	
	
	void OnClick()
	{
		
		LevelEditor.Instance.LoadPatternGO(GetComponentInChildren<UILabel>().text);
		
		LevelEditorUI.Instance.Blocker.SetActive(true);
		
		Debug.Log("Freeing Them");
	}
	void OnHover(bool isOver)
	{
		if(isOver)
		{
			LevelEditorUI.Instance.Blocker.SetActive(false);
			
			Debug.Log("Blocking the GameObjects");
		}
	}
}
