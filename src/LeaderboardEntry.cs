using UnityEngine;

/// <summary>
/// Leaderboard row. The string fields must be set before Start, since the labels are filled only
/// once.
/// </summary>
public class LeaderboardEntry : MonoBehaviour 
{
	public string rankString;
	public string usernameString;
	public string scoreString;	
	
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel scoreLabel;	
	
	// Use this for initialization
	void Start () 
	{
		//rank format
		if(Language.locale=="JA")
			rankLabel.text= rankString+" 位";
		else
			rankLabel.text= "#"+rankString;
		
		// The Japanese locale puts the rank suffix after the number; every other locale uses a
		// leading #.
		nameLabel.text	= usernameString;
		scoreLabel.text	= scoreString;		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
