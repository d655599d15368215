/*
 * An obstacle that, when isDown is set, flips itself 180 degrees on z at start and refreshes its
 * child renderer list. Its Start hides the base one.
 */
using UnityEngine;

public class Rock : Obstacles
{
    public bool isDown;
    
    // Use this for initialization
    void Start () {

		Vector3 localPosition = transform.localPosition;
		Vector3 localEulerAngle = transform.localEulerAngles;
        if (isDown)
        {
            localEulerAngle.z = 180f;
        }

        transform.localPosition = localPosition;
        transform.localEulerAngles = localEulerAngle;
        getChildRender();

    }

    
}
