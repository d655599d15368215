/*
 * Each physics step, eases this camera with SmoothDamp toward a point at the static target's x
 * plus offset, taking roughly smoothTime seconds. Because target is static, all followers share
 * it. instance holds the most recently awakened follower. Nothing moves while target is null.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour
{
    public static Transform target;
    public Vector3 offset;
    public float smoothTime;

    private Vector3 velocity = Vector3.zero;

    public static CameraFollower instance
    {
        get { return _instance; }
    }
    private static CameraFollower _instance;
    void Awake()
    {
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
        Move();
    }

    void LateUpdate()
    {
        
    }

    void Move()
    {
        if (target != null)
        {
            Vector3 targetPos = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
            targetPos = targetPos + offset;
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref this.velocity, smoothTime);
        }
    }


}
