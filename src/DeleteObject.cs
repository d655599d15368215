/*
 * Destroys any object that enters this object's 2D trigger.
 */
using UnityEngine;

public class DeleteObject : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
