/*
 * Lets a level-editor object be picked with a click and then follow the mouse, snapped to whole
 * units of the axes system, until Space drops it. A click waits 0.1 seconds and gives up if the
 * pointer is over UI or the editor's blocker is showing. Otherwise it records the object as
 * selected in the editor that matches the current panel and switches to MOVE. While in MOVE,
 * Update snaps the object to the mouse; Space sets it as the editor's selection again and switches
 * to STOP. ChangeState hides the editor drop list during MOVE and shows it in any other state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GameObjectDragger : MonoBehaviour
{
	public GameObjectDragState state;
	public Vector3 SavePosition;
	public float TimeToSnap = 0.05f;
	private Vector3 coordinateOffset ;
	public static GameObject SelectedObject;
	// Use this for initialization
	void Start ()
	{
		// With the grid at (3, -2, 0) this is (-3, 2, 0); alignToGrid reads only its absolute
		// values.
		coordinateOffset = Vector3.zero - Grid.instance.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Space acts only on an object that is moving, so other draggers ignore the key.
		if (Input.GetKeyDown (KeyCode.Space) && state == GameObjectDragState.MOVE) {
			if (LevelEditorUI.Instance.currentPanel.name == "LevelEditingPanel") {
				LevelEditor.Instance.SelectedObject = this.gameObject;
			} else if (LevelEditorUI.Instance.currentPanel.name == "PatternEditingPanel") {
				PatternEditor.Instance.SelectedObject = this.gameObject;
			}
			ChangeState (GameObjectDragState.STOP);
		}
		if (state == GameObjectDragState.MOVE) {
			// Counts down by the frame time, so a snap comes every 0.05 seconds at any frame rate.
			TimeToSnap -= Time.deltaTime;
			if (TimeToSnap <= 0) {
				SnapGrid ();
				// The reset uses a fixed 0.05, so a different inspector value affects only the
				// first snap.
				TimeToSnap = 0.05f;
			}
		}
	}
	/// <summary>
	/// If the current panel is neither editing panel, only the state changes and the drop list is
	/// left as it is.
	/// </summary>
	public void ChangeState (GameObjectDragState newState)
	{
		state = newState;
		if (newState == GameObjectDragState.MOVE) {
			if (LevelEditorUI.Instance.currentPanel.name == "LevelEditingPanel") {
				LELevelEditingPanel.Instance.ShowEditorDropList (false);
			} else if (LevelEditorUI.Instance.currentPanel.name == "PatternEditingPanel") {
				LEPatternEditingPanel.Instance.ShowEditorDropList (false);
			}
		} else {
			if (LevelEditorUI.Instance.currentPanel.name == "LevelEditingPanel") {
				LELevelEditingPanel.Instance.ShowEditorDropList (true);
			} else if (LevelEditorUI.Instance.currentPanel.name == "PatternEditingPanel") {
				LEPatternEditingPanel.Instance.ShowEditorDropList (true);
			}
		}
	}
	void OnMouseUpAsButton ()
	{
		// The selection runs in a coroutine so the UI and blocker checks see the state 0.1 seconds
		// after the release.
		StartCoroutine (WaitForClickObject ());
	}
	private IEnumerator WaitForClickObject ()
	{
		yield return new WaitForSeconds (0.1f);
		if (EventSystem.current.IsPointerOverGameObject ())
			yield break;
		Debug.Log ("LevelEditorUI.Instance.Blocker.activeSelf = " + LevelEditorUI.Instance.Blocker.activeSelf);
		// MoveCamera keeps the blocker on for 0.11 seconds after each camera button press, longer
		// than the wait above, so a release that comes with such a press still finds it active.
		if (LevelEditorUI.Instance.Blocker.activeSelf)
			yield break;
		if (LevelEditorUI.Instance.currentPanel.name == "LevelEditingPanel") {
			LevelEditor.Instance.SelectedObject = this.gameObject;
			LevelEditor.Instance.SetCreatePatternSelectable (false);
		} else if (LevelEditorUI.Instance.currentPanel.name == "PatternEditingPanel") {
			PatternEditor.Instance.SelectedObject = gameObject;
			PatternEditor.Instance.SetCreatePatternSelectable (false);
		}
		// Static, so it holds the last clicked object across all draggers, whichever panel is
		// open.
		SelectedObject = this.gameObject;
		ChangeState (GameObjectDragState.MOVE);
	}
	void OnMouseOver ()
	{
	}
	private void SnapGrid ()
	{
		Vector3 mousePos;
		mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// The mouse point is turned into whole axes units and back. With unit 0.5, the axes system
		// at x 1 and the mouse at x 2.3: (2.3 + 1) / 0.5 = 6.6 rounds to 7, and 7 × 0.5 − 1 = 2.5.
		var axes = inferAxesByPos (mousePos);
		this.transform.position = inferPosByAxes (Mathf.RoundToInt (axes.x), Mathf.RoundToInt (axes.y));

	}
	/// <summary>
	/// Shifts by the absolute grid offset and rounds to cell counts: with gridWidth 1 and offset x
	/// −3, x 2.4 becomes 5.4 and rounds to 5.
	/// </summary>
	private Vector2 alignToGrid (Vector3 position)
	{
		Vector3 offsetPosition = position;
		float xPosition = offsetPosition.x + Mathf.Abs (coordinateOffset.x);
		float yPosition = offsetPosition.y +  Mathf.Abs (coordinateOffset.y);
		
		int xOffset = Mathf.RoundToInt(xPosition / Grid.instance.gridWidth);
		int yOffset = Mathf.RoundToInt(yPosition / Grid.instance.gridHeight);

		return new Vector2(xOffset, yOffset);
	}

	private Vector3 inferPosByAxes(int xAxes, int yAxes)
	{
		// Z keeps the current z, so the depth of a dragged object does not change with its height.
		var pos = new Vector3(AxesSystem.staticScript.unit * xAxes, AxesSystem.staticScript.unit * yAxes, this.transform.position.z);
		// Subtracts the axes-system position that inferAxesByPos adds, so the two undo each other
		// apart from rounding.
		return pos - AxesSystem.staticScript.transform.position;
	}
	private Vector2 inferAxesByPos(Vector3 pos)
	{
		var offsetPos = pos + AxesSystem.staticScript.transform.position;
		int x = Mathf.RoundToInt (offsetPos.x / AxesSystem.staticScript.unit);
		int y = Mathf.RoundToInt (offsetPos.y / AxesSystem.staticScript.unit);
		return new Vector2 (x, y);
	}
}
