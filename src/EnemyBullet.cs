using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float speed = 10f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Game._isPause == false)
        {
            // Moves left at speed units per second in local space and stays still while paused.
            transform.localPosition = new Vector3(transform.localPosition.x - speed * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
