using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; the script carries no credit logic.
/// </summary>
public class StaffCreditUIState : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
