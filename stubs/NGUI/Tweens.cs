// Stand-in for NGUI's UITweener and TweenAlpha: a value moved over unscaled time in Update, then onFinished runs.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	protected abstract void OnUpdate(float factor);

	protected void Restart()
	{
		mFactor = 0f;
		enabled = true;
	}

	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.unscaledDeltaTime / duration) : 1f;
		OnUpdate(mFactor);
		if (mFactor < 1f)
			return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null)
				return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return p != null ? p.alpha : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			UIPanel p = GetComponent<UIPanel>();
			if (w != null)
				w.alpha = value;
			else if (p != null)
				p.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha t = go.GetComponent<TweenAlpha>();
		if (t == null)
			t = go.AddComponent<TweenAlpha>();
		t.from = t.value;
		t.to = alpha;
		t.duration = duration;
		// With a zero duration the alpha changes only at the next Update, while NGUI's
		// TweenAlpha.Begin sets it at once and disables the tween.
		t.Restart();
		return t;
	}
}
