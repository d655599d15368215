/*
 * Fills a dialog with a name, optional content text and an image, then reports the user's choice.
 * Both Show overloads go through _Show, which sets the view and stores one callback; Ok or Cancel
 * later pass it true or false and hide the panel. A second Show before a reply replaces the
 * earlier callback.
 */
using System;

using UnityEngine;

/// <summary>
/// Single-instance panel: the scene's CollectionPanel, found even before it has awakened.
/// </summary>
public class CollectionPanel : AnimatedPanel
{
	private static CollectionPanel	_instance = null;
	public	static	CollectionPanel	instance	{	get{ return FindInstance(ref _instance);	}	}

	[SerializeField]
	UIButton				cancelButton		= null;
	[SerializeField]
	UILabel					nameLabel			= null;
	[SerializeField]
	UILabel					contentLabel		= null;
	[SerializeField]
	UITexture				textureUI			= null;

	public	Texture2D[]		charIcons;

	private System.Action<bool>	finishCallback	= null;

	public	static	void	Show(	string name,
									string content,
									Texture2D texture,
									System.Action<bool> onFinish,
									bool showCancelButton = true)
	{
		// With no panel present, this returns quietly and onFinish is never called.
		if (instance == null)
			return;

		_instance._Show(name, content, texture, onFinish, showCancelButton);
	}

	public	void	Show(	string name,
							string content,
							int	textureID,
							System.Action<bool> onFinish,
							bool showCancelButton = true)
	{
		if (_instance == null)
			return;

		// textureID indexes charIcons directly, so an out-of-range ID throws instead of showing no
		// image.
		_instance._Show(name, content, charIcons[textureID], onFinish, showCancelButton);
	}

	private void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
	}

	private	void	_Show(	string name,
							string content,
							Texture2D texture,
							System.Action<bool> onFinish,
							bool showCancelButton = true)
	{
		if (showCancelButton)
			cancelButton.gameObject.SetActive(true);
		else
			cancelButton.gameObject.SetActive(false);

		nameLabel.text	= name;

		// With content text, the image shrinks to 180x240 beside it; without text, it takes a
		// wider 450x230 slot.
		if (!string.IsNullOrEmpty(content))
		{
			contentLabel.text		= content;

			textureUI.transform.localPosition		= new Vector3(-350.0f, 220.0f, 0.0f);
			textureUI.width							= 180;
			textureUI.height						= 240;
		}
		else
		{
			contentLabel.text		= string.Empty;

			textureUI.transform.localPosition		= new Vector3(12.0f, 125.0f, 0.0f);
			textureUI.width							= 450;
			textureUI.height						= 230;
		}

		if (texture != null)
		{
			textureUI.alpha			= 1.0f;
			textureUI.mainTexture	= texture;
		}
		else
		{
			// A null texture hides the image with zero alpha but leaves the previous mainTexture
			// assigned.
			textureUI.alpha			= 0.0f;
		}

		finishCallback				= onFinish;

		Show();
	}

	public	void	Ok()
	{
		if (finishCallback != null)
		{
			finishCallback(true);
		}

		Hide();
	}

	public	void	Cancel()
	{
		if (finishCallback != null)
		{
			finishCallback(false);
		}

		Hide();
	}
}
