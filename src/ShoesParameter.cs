using UnityEngine;

/// <summary>
/// Holds a JumpParameters reference assigned in the Inspector; this component has no behaviour of
/// its own.
/// </summary>
public class ShoesParameter : MonoBehaviour {
	public JumpParameters jumpParameters;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
