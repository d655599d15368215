using System;
using UnityEngine;

/// <summary>
/// Modal message shown over the current panel, outside the panel stack. The callback hears true
/// for OK and false for Cancel; a new message replaces the shown one and its callback.
/// </summary>
public class AlertPanel : AnimatedPanel
{
	private static AlertPanel _instance;

	[SerializeField]
	UILabel titleLabel = null;
	[SerializeField]
	UILabel messageLabel = null;
	[SerializeField]
	GameObject cancelButton = null;
	/// <summary>
	/// The shop-styled frame used by ShowWithShop.
	/// </summary>
	[SerializeField]
	GameObject shopFrame = null;

	private Action<bool> finishCallback;

	private void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// addSpecial adds the Cancel button; isAnimate is accepted, showing is immediate.
	/// </summary>
	public static void Show(string message, Action<bool> onFinish, bool addSpecial = false, bool isAnimate = false)
	{
		Show(string.Empty, message, onFinish, addSpecial, isAnimate);
	}

	public static void Show(string title, string message, Action<bool> onFinish, bool addSpecial, bool isAnimate)
	{
		Open(title, message, onFinish, addSpecial, false);
	}

	public static void ShowWithShop(string title, string message, Action<bool> onFinish, bool addSpecial, bool isAnimate = false)
	{
		Open(title, message, onFinish, addSpecial, true);
	}

	private static void Open(string title, string message, Action<bool> onFinish, bool addSpecial, bool shop)
	{
		AlertPanel panel = FindInstance(ref _instance);
		if (panel == null)
			return;

		panel.titleLabel.text = title;
		panel.messageLabel.text = message;
		panel.cancelButton.SetActive(addSpecial);
		panel.shopFrame.SetActive(shop);
		panel.finishCallback = onFinish;
		if (!panel.IsShowing)
			panel.Show();
	}

	public void Ok()
	{
		Finish(true);
	}

	public void Cancel()
	{
		Finish(false);
	}

	/// <summary>
	/// Hides before the callback runs, so the callback may show the next message.
	/// </summary>
	private void Finish(bool ok)
	{
		Action<bool> callback = finishCallback;
		finishCallback = null;
		Hide();
		if (callback != null)
			callback(ok);
	}
}
