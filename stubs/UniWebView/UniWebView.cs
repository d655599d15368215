// Stand-in for the UniWebView 2 kit: a web view component that keeps its URL and insets, reports a load as
// finished at once and prints when it is shown.
using System;
using UnityEngine;

public enum UniWebViewOrientation { Portrait, Landscape }

public enum UniWebViewTransitionEdge { None }

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
	{
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

public class UniWebView : MonoBehaviour
{
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public string url;
	public event Action<UniWebView, bool, string> OnLoadComplete;

	public void Load()
	{
		OnLoadComplete?.Invoke(this, true, null);
	}

	public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
	{
		Console.WriteLine("UniWebView: show " + url);
		finishAction?.Invoke();
	}
}
