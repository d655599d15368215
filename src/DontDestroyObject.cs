/*
 * Marks its GameObject in Awake so that Unity keeps it when a new scene loads.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
