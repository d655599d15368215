/*
 * Moves the object left at speed units per second while bobbing it above its starting height.
 */
using UnityEngine;

public class FormationLeader : MonoBehaviour
{

    private float yOrigin;
    private float time;
    public float amplitude = 1f;
    public float speed = 3f;

    // Use this for initialization
    void Start()
    {
        yOrigin = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (Game._isPause == false)
        {
            time += Time.deltaTime;
            float zeroToOne = Mathf.PingPong(time, 1f);
            // PingPong sweeps 0 to 1 and back, so sin(π·t) makes one hump per second from 0 up to
            // amplitude. For example, at time 0.5 the object sits amplitude above yOrigin.
            float offset = Mathf.Sin(Mathf.PI * zeroToOne) * amplitude;
            Vector3 position = transform.position;
            position.y = yOrigin + offset;
            position.x -= speed * Time.deltaTime;
            transform.position = position;
        }
    }
}
