using UnityEngine;

/// <summary>
/// Area pages scroll view: shows the title of the area in view.
/// </summary>
public class PageScrollView : MonoBehaviour
{
	[SerializeField]
	private UILabel areaLabel = null;

	public void SetAreaLabel(int area)
	{
		areaLabel.text = Language.Get("txt_area" + area, "UIStrings");
	}
}
