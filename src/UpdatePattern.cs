using UnityEngine;

public class UpdatePattern : MonoBehaviour {

	/// <summary>
	/// The first child label's text names the pattern; a button without a label throws.
	/// </summary>
	void OnClick () {
		//Set the pattern that we are editing to this pattern
		LEPatternEditingPanel.ActivePattern = GetComponentInChildren<UILabel>().text;
		LevelEditorUI.Instance.PushPanel("PatternEditingPanel");
	}
}
