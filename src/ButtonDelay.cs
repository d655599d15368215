/*
 * Hides and disables a button whenever this object is enabled, then restores it after a delay.
 * OnEnable and Start each switch off the sprite, collider and UIButton, and the coroutine started
 * by OnEnable turns all three back on after half a second.
 */
using UnityEngine;
using System.Collections;

public class ButtonDelay : MonoBehaviour 
{
	public GameObject button;
	bool active;
	float resetTime = 2f;
	// Use this for initialization
	void Start () 
	{
		button.GetComponent<UISprite>().enabled =  false;
		button.GetComponent<BoxCollider>().enabled = false;
		button.GetComponent<UIButton>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable ()
	{
		active = true;
		button.GetComponent<UISprite>().enabled =  false;
		button.GetComponent<BoxCollider>().enabled = false;
		button.GetComponent<UIButton>().enabled = false;
		StartCoroutine(StartCountdown(0.5f));
	}

	public IEnumerator StartCountdown (float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		button.GetComponent<UISprite>().enabled =  true;
		button.GetComponent<BoxCollider>().enabled = true;
		button.GetComponent<UIButton>().enabled = true;
	}
}
