/*
 * Raises OnStart once, after delay seconds, or in the Start frame when delay is zero or negative.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class ExecuteOnStart : MonoBehaviour
{
    public float delay = 0;

    public UnityEvent OnStart;
    // Use this for initialization
    IEnumerator Start()
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        OnStart.Invoke();
    }
}
