/*
 * Computes a per-frame movement from speed and direction and moves the main camera by it when
 * isLinkedToCamera is set. With isLooping set, Start gathers the rendered children sorted left to
 * right, and Update looks at the leftmost one against the camera's x.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ScrollInifiteScript : MonoBehaviour {

    /// <summary>
    /// Speed is multiplied by direction component by component, so the defaults give (-10, 0) units
    /// per second, which is leftward.
    /// </summary>
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);

    public bool isLinkedToCamera = false;
    public bool isLooping = false;

    private List<Transform> backgroundPart;

    // Use this for initialization
    void Start ()
    {
        //get them background parts
        if (isLooping)
        {
            backgroundPart = new List<Transform>();
            for(int i = 0; i < transform.childCount; ++i)
            {
                Transform child = transform.GetChild(i);
                // Only children with a Renderer count as background parts.
                if(child.GetComponent<Renderer>() != null)
                {
                    backgroundPart.Add(child);
                }
            }

            // Sorting by x puts the leftmost part first, which Update reads with FirstOrDefault.
            backgroundPart = backgroundPart.OrderBy(t => t.position.x).ToList();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        //do some movement.
        Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
        // Scaling by frame time makes speed a per-second value independent of frame rate.
        movement *= Time.deltaTime;
        if (isLinkedToCamera)
        {
            // Translate with no space argument moves the camera in its own local axes.
            Camera.main.transform.Translate(movement);
        }

        if (isLooping)
        {
            // FirstOrDefault returns null when there are no rendered children, which the next
            // check guards against.
            Transform firstChild = backgroundPart.FirstOrDefault();
            if (firstChild != null)
            {
                if (firstChild.position.x < Camera.main.transform.position.x)
                {
                   
                }
               
            }
        }
    }
}
