/*
 * Once at Start, hides both objects, then shows JapanObject when the locale is "JA" and EngObject
 * otherwise.
 */
using UnityEngine;

public class LanguageSprite : MonoBehaviour {

	[SerializeField] private GameObject JapanObject;
	[SerializeField] private GameObject EngObject;

	// Use this for initialization
	void Start () {
		JapanObject.SetActive (false);
		EngObject.SetActive (false);
		if (Language.locale == "JA") {
			JapanObject.SetActive (true);
		} else {
			EngObject.SetActive (true);
		}

	}
}
