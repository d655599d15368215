using UnityEngine;

//This just stops the level editor panels behind the pattern panel from being opened when we 
//arent closing the pattern panel
public class StopClickThrough : MonoBehaviour {

	void OnHover (bool isOver) {
		// Leaving changes nothing; the blocker stays hidden until a click restores it.
		if (isOver)
		{
			LevelEditorUI.Instance.Blocker.SetActive (false);
			Debug.Log("Blocking the GameObjectsP");
		}
	}

	void OnClick () {
		LevelEditorUI.Instance.Blocker.SetActive (true);
		Debug.Log("Freeing ThemP");
    }

}
