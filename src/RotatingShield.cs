using UnityEngine;

public class RotatingShield : MonoBehaviour
{
    public float rotateSpeed = 360f;

    // Use this for initialization
    void Start () {
        // Adds 10 degrees per second per level: level 3 gives 390.
        rotateSpeed = 360 + PlayerData.metaOptions.rotatingShield * 10;        
    }
	
	// Update is called once per frame
	void Update () {

        if (!Game._isPause)
        {
            Vector3 localEulerAngle = transform.localEulerAngles;
            localEulerAngle.z += rotateSpeed * Time.deltaTime;
            transform.localEulerAngles = localEulerAngle;
        }
    }
}
