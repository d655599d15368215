/*
 * Appear state for the mole. While the player is within 5 units, it sinks toward y = -1.3 at 2
 * units per second and grows the hold object. Once the player is farther away, it switches the
 * shared state machine to Attack. The distance compares this object's local position with the
 * player's world position.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoguraAppear : MonoBehaviour, IState {
	public GameObject hold;
	bool isAppear = false;
	public Mogura mogura;
	bool attacked = false;
	private float yBlock = -1.3f;

	public void OnEnter(Dictionary<string, object> parameters)
	{
		isAppear = true;
	}
	// Update is called once per frame
	void Update () {
		if (Game.instance.mode == GameMode.PLAYING) {
			if (!attacked && (transform.localPosition - PlayerController.instance.transform.position).magnitude <= 5) {
				transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (transform.localPosition.x, yBlock, 0), 2 * Time.deltaTime);
				hold.transform.localScale = new Vector3 (hold.transform.localScale.x + 2.2f * Time.deltaTime, hold.transform.localScale.y + 2.5f * Time.deltaTime, 0);
			} else {
				attacked = true;
				mogura.mogura.ChangeState ("Attack");
			}
		}
	}
	public void OnExit()
	{
		isAppear = false;
	}
}
