/*
 * An empty MonoBehaviour with only an explicit parameterless constructor. It adds no behaviour.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    public Obstacle()
    {
    }
}
