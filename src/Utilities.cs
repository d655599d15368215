using UnityEngine;

/// <summary>
/// Copies this GameObject's name into its child label at start, so list entries show their name.
/// </summary>
public class Utilities : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		SetTextChildeLabel();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetTextChildeLabel()
	{
		
		this.gameObject.GetComponentInChildren<UILabel>().text = this.name;
	}
}
