/*
 * A click flips the assigned menu between active and inactive, and with no menu assigned nothing
 * happens.
 */
using UnityEngine;

public class HideShowMenu : MonoBehaviour 
{
	public GameObject menuToEnable;
	
	public void OnClick()
	{
		if(menuToEnable)
		{
			if(menuToEnable.activeSelf)
			{
				menuToEnable.SetActive(false);
				Debug.Log("menutoenable turning off menu");
			}
			else
			{
				menuToEnable.SetActive(true);
				Debug.Log("menutoenable turning on menu");
			}
			
		}
	}
}
