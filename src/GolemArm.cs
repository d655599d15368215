/*
 * Spins an arm around its local z axis on every unpaused frame and kills the arm when the object
 * it follows dies. Outside editor mode, the spin rate grows by 10 degrees per second for each
 * level of PlayerData.metaOptions.rotatingShield, so level 3 gives 750.
 */
using UnityEngine;

public class GolemArm : MonoBehaviour {

	public Transform followTarget;
	private Health followTargetHealth;
	private Health myHealth;
	public float rotateSpeed = 720;
	// Use this for initialization
	void Start () {
		if (Game.instance.mode != GameMode.EDITOR) {
			rotateSpeed = 720 + PlayerData.metaOptions.rotatingShield*10;	
		}
		followTargetHealth = followTarget.GetComponent<Health> ();
		followTargetHealth.OnDeath.AddListener (OnTargetDeath);
		myHealth = GetComponent<Health> ();
		myHealth.OnDeath.AddListener (OnMyDeath);
	}
	
	// Update is called once per frame
	void Update () {
		if (!Game._isPause) {
			Vector3 eulerAngle = transform.localEulerAngles;
			eulerAngle.z += rotateSpeed * Time.deltaTime;
			transform.localEulerAngles = eulerAngle;
		}
	}

	public void OnTargetDeath(){
		myHealth.Kill ();
	}

	public void OnMyDeath(){
	}
}
