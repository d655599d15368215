using UnityEngine;

/// <summary>
/// Language selection script makes it possible to switch between one language or another.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
		Refresh();
	}

	/// <summary>
	/// Added after Awake's Refresh set the initial value, so that setting does not reach this
	/// handler.
	/// </summary>
	void Start () { EventDelegate.Add(mList.onChange, delegate () { Localization.language = UIPopupList.current.value; }); }

	/// <summary>
	/// Localization changed -- refresh the list.
	/// </summary>

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			// Cleared first so repeated refreshes don't duplicate entries.
			mList.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
		}
	}
}
