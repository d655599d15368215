/*
 * A fan that randomly faces up or down on start and pushes the player along its up axis while the
 * player is inside its trigger.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
	private bool upwardFan;
	public float strength = 40;
	private bool pushing;

	void Start ()
	{
		// The chance is about even. A down fan sits at y 2.38 and is turned 180°, which flips
		// transform.up, so it pushes downward.
		upwardFan = GetRandomBoolean ();
		Vector3 pos = transform.localPosition;
		Vector3 rot  = transform.localEulerAngles;
		if (upwardFan) {
			pos.y = 0;
		} else {
			pos.y = 2.38f;
			rot.z = 180;
		}
		transform.localPosition = pos;
		transform.localEulerAngles = rot;
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player" && !Game._isPause) {
			pushing = true;
			PlayerController player = other.GetComponent<PlayerController> ();
			// Exit subtracts this same vector, so strength and rotation should not change while
			// the player is inside.
			player.AddConstantForce (transform.up * strength);
		}
	}

	/// <summary>
	/// Exit takes back only a force that Enter added; Enter skips when paused.
	/// </summary>
	private void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player" && pushing) {
			pushing = false;
			PlayerController player = other.GetComponent<PlayerController> ();
			player.SubtractConstantForce (transform.up * strength);
		}
	}


	bool GetRandomBoolean ()
	{
		float random = Random.value;
		// Random.value lies in [0, 1]; only values above 0.5 return true.
		if (random > 0.5) {
			return true;
		} else
			return false;
	}
}
