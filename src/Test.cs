using UnityEngine;

public class Test : MonoBehaviour {


	public GameObject prefab1;
	public GameObject prefab2;

	// Use this for initialization
	void Start () {

		// Instance IDs show whether the two fields reference the same object.
		Debug.Log("Tester: " + this.name);
		Debug.Log("prefab1: " + prefab1.GetInstanceID());
		Debug.Log("prefab2: " + prefab2.GetInstanceID());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
