using System.Linq;
using UnityEngine;

/// <summary>
/// Panel with show and hide hooks for subclasses. Showing and hiding happen at once: the object is
/// active before PanelWillShow and inactive after PanelDidHide.
/// </summary>
public class AnimatedPanel : PanelController
{
	public override void Show(System.Action onDone = null)
	{
		gameObject.SetActive(true);
		IsShowing = true;
		PanelWillShow();
		PanelDidShow();
		if (onDone != null)
			onDone();
	}

	public override void Hide(System.Action onDone = null)
	{
		PanelWillHide();
		PanelDidHide();
		IsShowing = false;
		gameObject.SetActive(false);
		if (onDone != null)
			onDone();
	}

	protected virtual void PanelWillShow()
	{
	}

	protected virtual void PanelDidShow()
	{
	}

	protected virtual void PanelWillHide()
	{
	}

	protected virtual void PanelDidHide()
	{
	}

	/// <summary>
	/// Pops this panel from the stack that pushed it; a panel shown without a stack just hides.
	/// </summary>
	public void PopSelf()
	{
		if (owner != null)
			owner.PopPanel(this);
		else if (IsShowing)
			Hide();
	}

	/// <summary>
	/// The cached single panel of type T, else the first one in the scene, even an inactive one
	/// that has not awoken yet.
	/// </summary>
	protected static T FindInstance<T>(ref T cached) where T : AnimatedPanel
	{
		if (cached == null)
			cached = Resources.FindObjectsOfTypeAll<T>().FirstOrDefault();
		return cached;
	}
}
