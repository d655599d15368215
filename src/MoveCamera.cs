/*
 * Moves the editor camera one step left, right, up or down from UI buttons, each step checked
 * against a bound. Each press turns on the editor's blocker for 0.11 seconds, and while it is on,
 * clicks on draggable objects select nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveCamera : MonoBehaviour
{
	public float factor = 0f;
	public float startPos = 0f;
	public float endPos = 0f;
	[Header("UP-DOWN")]
	public float yfactor = 0f;
	public float bottom = 0f;
	public float top = 0f;
	public void Backward() {
		LevelEditorUI.Instance.Blocker.SetActive (true);
		// A step that would reach or cross startPos is skipped, not clamped: with x 5, factor 2
		// and startPos 4, the camera stays at 5.
		if (transform.position.x - factor > startPos) {
			transform.position = new Vector3 (transform.position.x - factor, transform.position.y,
			                                 transform.position.z);
		}
		
		Debug.Log(transform.position);

		StartCoroutine(WaitToDeactiveBloker());
	}
	public void Forward() {
		LevelEditorUI.Instance.Blocker.SetActive (true);
		if (transform.position.x + factor < endPos) {
			transform.position = new Vector3 (transform.position.x + factor, transform.position.y,
			                                 transform.position.z);
		}
		
		Debug.Log(transform.position);

		StartCoroutine(WaitToDeactiveBloker());
	}
	public void Upward() {
		LevelEditorUI.Instance.Blocker.SetActive (true);
		// The strict test means the camera never reaches top itself, only the last step short of
		// it.
		if (transform.position.y + yfactor < top) {
			transform.position = new Vector3 (transform.position.x, transform.position.y + yfactor,
			                                 transform.position.z);
		}
		
		Debug.Log(transform.position);

		StartCoroutine(WaitToDeactiveBloker());
	}
	public void Down() {
		LevelEditorUI.Instance.Blocker.SetActive (true);
		if (transform.position.y - yfactor > bottom) {
			transform.position = new Vector3 (transform.position.x, transform.position.y - yfactor,
			                                 transform.position.z);
		}
		
		Debug.Log(transform.position);

		StartCoroutine(WaitToDeactiveBloker());
	}
	/// <summary>
	/// Each press starts its own coroutine, so the earliest one to finish hides the blocker even if
	/// a later press has not had its full 0.11 seconds.
	/// </summary>
	IEnumerator<WaitForSeconds> WaitToDeactiveBloker() {
		yield return new WaitForSeconds(0.11f);
		LevelEditorUI.Instance.Blocker.SetActive(false);
	}
}
