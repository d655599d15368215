using UnityEngine;

/// <summary>
/// Copies the static ScoreAttack score into a string each frame; the string itself is only stored
/// here, never displayed.
/// </summary>
public class ScoreAttackLog : MonoBehaviour {
	public static int _scoreAttack = 0;
	string scoreText;
	int killStarTemp;
	int enemieskilltemp;
	// Use this for initialization
	void Start () {
		scoreText=ScoreAttack._scoreAttack.ToString();
		// Resets the shared gameplay enemy counters whenever this component starts.
		GamePlayUIState.numberOfEnemies=0;
		GamePlayUIState.killEnemies=0;
	}
	
	// Update is called once per frame
	void Update () {
		if (scoreText!=ScoreAttack._scoreAttack.ToString()) {
			scoreText=ScoreAttack._scoreAttack.ToString();
		}
	}



}
