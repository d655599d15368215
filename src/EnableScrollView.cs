/*
 * On click, always hides one menu, then toggles the other by its own active flag, skipping the
 * toggle when no menu is assigned.
 */
using UnityEngine;
public class EnableScrollView : MonoBehaviour {
	public GameObject menuToEnable;
	public GameObject menuToDisable;
	
	public void OnClick()
	{
		menuToDisable.SetActive(false);
		Debug.Log("menutodisable turning off menu");
			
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
