// Stand-in for NGUI's UIScrollView, SpringPanel and UIGrid: the content moves with the transform while the panel's clip region stays put.
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }
	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public UIProgressBar horizontalScrollBar;
	/// <summary>
	/// This stub never calls onDragFinished or onStoppedMoving, while NGUI's UIScrollView calls
	/// them when a drag ends and when the content stops moving.
	/// </summary>
	[NonSerialized] public OnDragNotification onDragFinished;
	[NonSerialized] public OnDragNotification onStoppedMoving;

	void Start()
	{
		if (horizontalScrollBar != null)
			EventDelegate.Add(horizontalScrollBar.onChange, OnHorizontalBar);
	}

	public Bounds bounds
	{
		get
		{
			float[] r = { float.MaxValue, float.MaxValue, float.MinValue, float.MinValue };
			Measure(transform, Vector3.zero, Vector3.one, r);
			if (r[0] > r[2])
				return new Bounds(Vector3.zero, Vector3.zero);
			return new Bounds(new Vector3((r[0] + r[2]) * 0.5f, (r[1] + r[3]) * 0.5f, 0f), new Vector3(r[2] - r[0], r[3] - r[1], 0f));
		}
	}

	static void Measure(Transform parent, Vector3 pos, Vector3 scale, float[] r)
	{
		foreach (Transform t in parent)
		{
			if (!t.gameObject.activeSelf)
				continue;
			// Only positions and scales are combined, so a child's rotation is ignored, while
			// NGUI's bounds follow each widget's full transform.
			Vector3 p = pos + Vector3.Scale(scale, t.localPosition), s = Vector3.Scale(scale, t.localScale);
			UIWidget w = t.GetComponent<UIWidget>();
			if (w != null)
			{
				float hw = Mathf.Abs(s.x) * w.width * 0.5f, hh = Mathf.Abs(s.y) * w.height * 0.5f;
				r[0] = Math.Min(r[0], p.x - hw);
				r[1] = Math.Min(r[1], p.y - hh);
				r[2] = Math.Max(r[2], p.x + hw);
				r[3] = Math.Max(r[3], p.y + hh);
			}
			Measure(t, p, s, r);
		}
	}

	// The visible area in this transform's space as (xMin, yMin, xMax, yMax).
	Vector4 Area()
	{
		UIPanel p = GetComponent<UIPanel>();
		if (p == null)
			return new Vector4();
		Vector4 r = p.finalClipRegion;
		Vector2 pad = p.softBorderPadding && p.clipping == UIDrawCall.Clipping.SoftClip ? p.clipSoftness : Vector2.zero;
		return new Vector4(r.x - r.z * 0.5f + pad.x, r.y - r.w * 0.5f + pad.y, r.x + r.z * 0.5f - pad.x, r.y + r.w * 0.5f - pad.y);
	}

	public void MoveRelative(Vector3 relative)
	{
		// This move leaves horizontalScrollBar's value as it was, while NGUI's UIScrollView
		// updates its scroll bars after each move.
		transform.localPosition += relative;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
			p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
	}

	public void ResetPosition()
	{
		Bounds b = bounds;
		Vector4 a = Area();
		MoveRelative(new Vector3(movement != Movement.Vertical ? a.x - b.min.x : 0f, movement != Movement.Horizontal ? a.w - b.max.y : 0f, 0f));
	}

	// The smallest shift that keeps smaller content inside the area, or makes larger content cover it.
	static float Fit(float cMin, float cMax, float aMin, float aMax)
	{
		float lo = aMin - cMin, hi = aMax - cMax;
		return Mathf.Clamp(0f, Math.Min(lo, hi), Math.Max(lo, hi));
	}

	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector4 a = Area();
		Vector3 d = new Vector3(movement != Movement.Vertical ? Fit(b.min.x, b.max.x, a.x, a.z) : 0f, movement != Movement.Horizontal ? Fit(b.min.y, b.max.y, a.y, a.w) : 0f, 0f);
		if (d.x == 0f && d.y == 0f)
			return false;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (instant || sp == null)
			MoveRelative(d);
		else
		{
			sp.target = transform.localPosition + d;
			sp.enabled = true;
		}
		return true;
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
			sp.enabled = false;
	}

	void OnHorizontalBar()
	{
		Bounds b = bounds;
		Vector4 a = Area();
		float over = Math.Max(0f, b.max.x - b.min.x - (a.z - a.x));
		MoveRelative(new Vector3(a.x - horizontalScrollBar.value * over - b.min.x, 0f, 0f));
	}
}

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		Vector3 pos = transform.localPosition;
		Vector3 next = Vector3.Lerp(pos, target, strength * Time.unscaledDeltaTime);
		if (Vector3.Distance(next, target) < 0.1f)
		{
			next = target;
			enabled = false;
		}
		UIScrollView sv = GetComponent<UIScrollView>();
		if (sv != null)
			sv.MoveRelative(next - pos);
		else
			transform.localPosition = next;
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	// Lays the children out in the next Update after being enabled, then switches itself off.
	void Update()
	{
		Reposition();
		enabled = false;
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf)
				continue;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * i, 0f, t.localPosition.z) : new Vector3(0f, -cellHeight * i, t.localPosition.z);
			i++;
		}
	}
}
