/*
 * Once at Start, replaces the attached UILabel's text with Language.Get for the key and page.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LanguageLabel : MonoBehaviour {

	public string key = string.Empty;
	public string page = "UIStrings";

	// Use this for initialization
	void Start () {
		UILabel label = gameObject.GetComponent<UILabel>();
		label.text = Language.Get(key, page);
	}
}
