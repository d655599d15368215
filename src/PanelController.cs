using UnityEngine;

/// <summary>
/// A panel that a PanelStack shows and hides; it can hold a stack of sub-panels itself.
/// </summary>
public class PanelController : PanelStack
{
	/// <summary>
	/// The stack that pushed this panel last.
	/// </summary>
	internal PanelStack owner;
	bool isShowing;

	public bool IsShowing
	{
		get { return isShowing; }
		protected set { isShowing = value; }
	}

	public float alpha
	{
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
				panel.alpha = value;
		}
	}

	public virtual void Show(System.Action onDone = null)
	{
		gameObject.SetActive(true);
		IsShowing = true;
		if (onDone != null)
			onDone();
	}

	public virtual void Hide(System.Action onDone = null)
	{
		IsShowing = false;
		gameObject.SetActive(false);
		if (onDone != null)
			onDone();
	}
}
