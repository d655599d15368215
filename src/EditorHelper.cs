/*
 * In scene index 0, resizes this object's collider to 3 by 3 by 1, then disables every collider on
 * it and re-enables only the one that GetComponent returns.
 */
using UnityEngine;

public class EditorHelper : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		if (Application.loadedLevel == 0)
		{
		BoxCollider box = (BoxCollider)GetComponent<Collider>();
			Debug.Log( Application.loadedLevel );
		box.size = new Vector3( 3 , 3 ,  1);
		}
		
		if(Application.loadedLevel == 0)
		{
			Collider[] cols =  GetComponents<Collider>();
			foreach(Collider col in cols)
			{
				col.enabled = false;
				Debug.Log("Disabling colliders");
			}
		Collider ourCol = GetComponent<Collider>();
		ourCol.enabled = true;
			
		}
	}
}
