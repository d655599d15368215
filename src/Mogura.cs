/*
 * Starts the mole's state machine in None and switches it to Appear each time a renderer on this
 * object becomes visible to a camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mogura : MonoBehaviour {
	public StateManager mogura;
	public bool enableDead;

	void Start () {
		mogura.ChangeState ("None");
	}
	void OnBecameVisible(){
		mogura.ChangeState ("Appear");
	}
}
