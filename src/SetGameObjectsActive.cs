/*
 * Sets every object in targets active or inactive, according to value, once in Awake.
 */
using UnityEngine;

public class SetGameObjectsActive : MonoBehaviour
{
	public GameObject[]	targets;
	public bool			value = true;

	private void Awake()
	{
		foreach (GameObject go in targets)
		{
			go.SetActive(value);
		}
	}
}
