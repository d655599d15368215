/*
 * Activates the assigned menu on a key-down message while Return is held.
 */
using UnityEngine;

public class EnableOnEnter : MonoBehaviour
{
	public GameObject menuToEnable;
	void OnKeyDown()
	{
		if(Input.GetKey("return"))
		{
			menuToEnable.SetActive(true);
			
		}
	}
}
