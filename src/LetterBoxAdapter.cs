/*
 * Shrinks this camera's viewport so a centred 16:9 image is kept, with bars top and bottom on
 * narrower screens and at the sides on wider ones. A 4:3 screen gives ratio 0.75, so the height is
 * 0.75 at y 0.125. A 2.333 screen gives a width of 0.762 at x 0.119.
 */
using UnityEngine;

public class LetterBoxAdapter : MonoBehaviour 
{	
	

	//ratio = width / height
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		float targetRatio = 1.7777778f;
		
		float screenRatio = ((float)Screen.width / (float)Screen.height);
		float ratio = screenRatio / targetRatio;
		
		Camera cam = GetComponent<Camera>();
		
		if (ratio < 1){
			Rect rect = cam.rect;
			rect.width = 1;
			rect.height =ratio;
			rect.x = 0;
			rect.y =  (1f - ratio) / 2f;

			cam.rect = rect;
		}else{
			float scaleWidth = 1f/ratio;
			Rect rect = cam.rect;
			rect.width = scaleWidth;
			rect.height = 1;
			rect.x = (1f - scaleWidth) / 2f;
			rect.y = 0;
			cam.rect = rect;
		}
	}
	

}
