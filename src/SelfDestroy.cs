using UnityEngine;

/// <summary>
/// Destroys its object after TimeToDestroy seconds; zero or less destroys it on the first Update.
/// </summary>
public class SelfDestroy : MonoBehaviour
{
    public float TimeToDestroy;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        TimeToDestroy -= Time.deltaTime;
        if (TimeToDestroy <= 0.0f)
        {
            Destroy(gameObject);

        }

	}
}
