/*
 * Clicking a row makes its label text the active pattern and opens the level editing panel.
 */
using UnityEngine;

public class madLevelLoad : MonoBehaviour {

		
	void OnClick()
	{
		print(GetComponentInChildren<UILabel>().text);
		LELevelEditingPanel.ActivePattern = GetComponentInChildren<UILabel>().text;
		print(LELevelEditingPanel.ActivePattern);
		LevelEditorUI.Instance.PushPanel("LevelEditingPanel");
	}
}
