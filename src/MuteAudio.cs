/*
 * Silences all sound by setting the global listener volume to zero at start.
 */
using UnityEngine;

public class MuteAudio : MonoBehaviour {
	
	#region Use this for initialization

	void Start () {
		AudioListener.volume = 0;
	}

	void Update () 
	{	
	}
	#endregion

}
