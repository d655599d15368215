/*
 * An enemy that spins around z at rotateSpeed degrees per second, 12.5 by default. When its Health
 * dies, it removes its listener, spawns a destruction effect from pool 3 with a sound if that pool
 * exists, and destroys the assigned parent object.
 */
using UnityEngine;

public class Vacura : MonoBehaviour
{
    public GameObject parent;


    public float rotateSpeed = 12.5f;
    
    // Use this for initialization
    void Start () {
        gameObject.GetComponent<Health>().OnDeath.AddListener(OnDead);

    }
	
	// Update is called once per frame
	void Update () {
        Vector3 localEulerAngle = transform.localEulerAngles;
        // At 12.5 degrees per second, a full turn takes 28.8 seconds.
        localEulerAngle.z += rotateSpeed * Time.deltaTime;
        transform.localEulerAngles = localEulerAngle;

	}

    void OnDead()
    {
        gameObject.GetComponent<Health>().OnDeath.RemoveListener(OnDead);
        Debug.LogError("ON DEAD");
        var destroyEffectPool = FastPoolManager.GetPool(3);
        if (destroyEffectPool != null)
        {
            GameObject destroyObj = destroyEffectPool.FastInstantiate();
            destroyObj.transform.position = transform.position;
            destroyObj.transform.localScale = Vector3.one;

            SoundManager.Instance.PlayEffectSound("Destructible");
        }
        Destroy(parent);
    }
}
