// Stand-in for NGUI's UIButton, UIInput, UIPopupList and UIProgressBar: values that run their delegate lists when they change.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return enabled && mIsEnabled && (c == null || c.enabled);
		}
		// Setting this only stores the flag; NGUI's UIButton also turns the button's collider on
		// or off and switches its colour state.
		set { mIsEnabled = value; }
	}

	public void OnClick()
	{
		if (isEnabled && gameObject.activeInHierarchy)
			EventDelegate.Execute(onClick);
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			if (mValue == (value ?? ""))
				return;
			mValue = value ?? "";
			if (label != null)
				label.text = mValue;
			Run(onChange);
		}
	}

	public void Submit()
	{
		Run(onSubmit);
	}

	void Run(List<EventDelegate> list)
	{
		UIInput last = current;
		current = this;
		EventDelegate.Execute(list);
		current = last;
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public bool keepValue = true;
	[SerializeField] string mValue;

	public string value
	{
		get { return mValue; }
		set
		{
			if (mValue == value)
				return;
			mValue = value;
			UIPopupList last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
			if (!keepValue)
				mValue = null;
		}
	}

	public void AddItem(string text)
	{
		items.Add(text);
	}

	public void Clear()
	{
		items.Clear();
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v)
				return;
			mValue = v;
			UIProgressBar last = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = last;
		}
	}
}
