/*
 * Copies four serialized strings into their matching labels once in Start, so the strings must be
 * set before the object first becomes active.
 */
using UnityEngine;

public class RankingEntry : MonoBehaviour {
	public string minRankString;
	public string maxRankString;
	public string rewardString;
	public string valueString;
	
	public UILabel minRankLabel;
	public UILabel maxRankLabel;
	public UILabel rewardLabel;
	public UILabel valueLabel;
	// Use this for initialization
	void Start () {
		minRankLabel.text=minRankString;
		maxRankLabel.text=maxRankString;
		rewardLabel.text=rewardString;
		valueLabel.text=valueString;
	}
}
