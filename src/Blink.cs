/*
 * Flashes the sprite between white and red when StartTheLazer is called, with a flag that stops
 * two flashes overlapping. Disabling the object after a flash sets the colour back to white and
 * clears the flag.
 */
using UnityEngine;
using System.Collections;
public class Blink : MonoBehaviour {
	
	public SpriteRenderer spriteRenderer;
	bool running;
	bool beenLazed;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnDisable()
	{
		// Only a sprite that has flashed is reset; running is cleared because disabling the object
		// stops its coroutine before LaserHitOne can clear it.
		if (beenLazed)
		{
		spriteRenderer.color = new Color(255,255,255,255);
		running=false;
		}
	}
	
	public void StartTheLazer()
	{

		// Calls on an inactive object or during a flash are ignored.
		if (isActiveAndEnabled && !running) 
		{
			running = true;
			beenLazed = true;
			StartCoroutine(LaserHitOne(.02f));
		}
	}
	
	
	IEnumerator LaserHitOne(float delayTime)
	{
		float maxColor = 1.0f;
		
		// Each of the two passes shows white, red, then white, waiting delayTime after each, so
		// six waits in all, about 0.12 s at the 0.02 s delay.
		for (int i = 0; i < 2; i++)
		{
			spriteRenderer.color = new Color (255f, 255f, 255f, maxColor);
			yield return new WaitForSeconds(delayTime);

			spriteRenderer.color = new Color (255f, 0f, 0f, maxColor);
			yield return new WaitForSeconds(delayTime);
			
			spriteRenderer.color = new Color (255f, 255f, 255f, 255f);
			yield return new WaitForSeconds(delayTime);
		}
		running = false;
	}
}
