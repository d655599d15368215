/*
 * Builds numbered labels along a horizontal and a vertical axis when the object wakes. It clones
 * the number prefab under this transform and spaces the copies unit apart in local space. The
 * static field holds the last instance that ran Awake.
 */
using UnityEngine;

public class AxesSystem : MonoBehaviour 
{
	public static AxesSystem staticScript;
	public float unit = 0.2f;
	public float xLength  = 170;
	public float yLength  = 20 ;

	public GameObject number ;
	
	private Renderer render;
	

	
	void Awake()
	{
		
		staticScript = this;
		
		generateXAxes();
		generateYAxes();
	}

	void generateXAxes()
	{
		// The step is added before placing, so the labels start at 1 at x = unit. With 0.2 and 170
		// that gives about 850 labels.
		float i = 0;
		int n = 0;
		
		while(i < xLength)
		{
			i += unit;
			
			n++;
			
			GameObject copy = Instantiate(number);
			copy.transform.parent = transform;
			copy.GetComponent<TextMesh>().text = n.ToString();
			copy.GetComponent<Renderer>().sortingOrder = 7;
			copy.transform.localPosition = new Vector3(i, copy.transform.localPosition.y,copy.transform.localPosition.z );
		}
	}
	void generateYAxes()
	{
		// The do-while places label 0 at y = 0 before stepping, so at least one label exists even
		// when yLength is zero or less.
		float i = 0;
		int n = 0;
		
		do 
		{
			GameObject copy = Instantiate(number);
			copy.transform.parent = transform;
			copy.GetComponent<TextMesh>().text = n.ToString();
			copy.GetComponent<Renderer>().sortingOrder = 7;
			copy.transform.localPosition = new Vector3( copy.transform.localPosition.x  , i , copy.transform.localPosition.z  );
			i += unit;
			
			n++;
		}
		while (i < yLength);
		
		
	}
}
