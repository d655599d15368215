/*
 * Runs the panel that offers a reward for watching a video ad. Each time it is shown, it reads the
 * currency and gem reward sizes from HomeUIState, lays out one or both reward labels, and shows
 * the OK button only while watches remain. PlayTheAd starts the ad through AdColonyHandler when a
 * connection is reported; otherwise it shows an alert that can retry or return to the title
 * screen. Ok and Cancel pass true or false to finishCallback, if one is set, and then hide the
 * panel.
 */
using UnityEngine;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using System;
using System.Collections;
using System.Collections.Generic;

public class AdColonyPanel : AnimatedPanel
{
	/// <summary>
	/// Set in Awake, so the most recently awakened panel is the one returned by instance.
	/// </summary>
	private static AdColonyPanel _instance;
	[SerializeField] private UIGrid buttonGrid;
	[SerializeField] private UIButton okButton;
	[SerializeField] private UIButton okButtonWithoutCancel;
	[SerializeField] private UIButton cancelButton;
	[SerializeField] private GameObject headerGameObject;
	[SerializeField] private UILabel headerLabel;
	[SerializeField] private UILabel textLabel;
	[SerializeField] private UILabel label;
	[SerializeField] private UILabel label2;
	[SerializeField] private UILabel label3;
	[SerializeField] private UILabel label4;
	[SerializeField] private UILabel labelRuwa;
	[SerializeField] private UILabel labelGems;
	[SerializeField] private UILabel labelBoth;
	[SerializeField] private UISprite Gems;
	[SerializeField] private UISprite lua;
	[SerializeField] private UILabel okTextLabel;
	[SerializeField] private UILabel cancelTextLabel;
	[SerializeField] private int  numberOfwatches=5;
	[SerializeField] private int GemAmountToGive;
	[SerializeField] private int LuaAmountToGive=500;
	[SerializeField] private string Color = "[FFFF00]";
	private bool adJustPlayed = false;

	private Action<bool> finishCallback;
	
	public static AdColonyPanel instance
	{
		get
		{
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		cancelTextLabel.text = Language.Get( "txt_ac_cancel", "UIStrings");
		okTextLabel.text = Language.Get( "txt_ac_ok", "UIStrings");
		label.text = Language.Get( "txt_ac_getpresent", "UIStrings");
		// These texts are only initial values; PanelWillShow rewrites the reward labels from
		// HomeUIState each time the panel opens.
		labelRuwa.text = Language.Get ("Lua", "UIStrings") + " " + LuaAmountToGive;
		label3.text = Language.Get( "txt_ac_sound", "UIStrings");
		label4.text = Language.Get( "txt_ac_pickup", "UIStrings");
		labelGems.text = GemAmountToGive.ToString();
	}

	protected override void PanelWillShow()
	{
		// A zero timestamp is taken to mean the allowance has never been loaded, so the reward
		// size is requested from HomeUIState before the values below are read.
		if (Game.Watch_AdsAllowedLastUpdated == 0) 
		{
			HomeUIState.instance.GetRuwaRewardSize();
		}
		
		// The remaining watch count is wrapped in the configured colour code and then reset to
		// white, so only the number is highlighted.
		label2.text = Language.Get( "txt_ac_times", "UIStrings") + " " + Color + Game.Watch_AdsAllowed + "[FFFFFF] " + Language.Get( "txt_ac_x", "UIStrings");
		LuaAmountToGive = HomeUIState.instance.RuwaToRewardforVideo;
		GemAmountToGive = HomeUIState.instance.GemsToRewardforVideo;
		labelRuwa.text = Language.Get ("Lua", "UIStrings") + " " + LuaAmountToGive;
		labelGems.text = Language.Get( "txt_item_iap_skygem", "UIStrings")+ " " + GemAmountToGive.ToString();
		// The currency label and sprite are switched on every time, and the checks below hide
		// whichever reward is zero.
		NGUITools.SetActive(labelRuwa.gameObject, true);
		NGUITools.SetActive(lua.gameObject, true);

		// With both rewards present, currency moves to x = -90 and gems to x = 90 so they sit side
		// by side; only x changes, y and z are kept.
		if (LuaAmountToGive != 0 && GemAmountToGive != 0)
		{
			NGUITools.SetActive(labelGems.gameObject, true);
			NGUITools.SetActive(Gems.gameObject, true);

			var DualScreenluaLabelPosition = labelRuwa.transform.localPosition;
			DualScreenluaLabelPosition.x = -90;
			labelRuwa.transform.localPosition = DualScreenluaLabelPosition;

			var DualScreenluaSpritePosition = lua.transform.localPosition;
			DualScreenluaSpritePosition.x = -90;
			lua.transform.localPosition = DualScreenluaSpritePosition;

			var DualScreenGemLabelPosition = labelGems.transform.localPosition;
			DualScreenGemLabelPosition.x = 90;
			labelGems.transform.localPosition = DualScreenGemLabelPosition;

			var DualScreenGemSpritePosition = Gems.transform.localPosition;
			DualScreenGemSpritePosition.x = 90;
			Gems.transform.localPosition = DualScreenGemSpritePosition;
		}
		// With only gems, the currency label and sprite are hidden and the gem items are left at
		// their current positions.
		if (LuaAmountToGive == 0 && GemAmountToGive != 0)
		{
			NGUITools.SetActive(labelGems.gameObject, true);
			NGUITools.SetActive(labelRuwa.gameObject, false);
			NGUITools.SetActive(lua.gameObject, false);
			NGUITools.SetActive(Gems.gameObject, true);
		}

		// This runs after the checks above, so a zero gem reward always hides the gem items,
		// whatever the currency value.
		if (GemAmountToGive == 0)
		{
			NGUITools.SetActive(Gems.gameObject, false);
			NGUITools.SetActive(labelGems.gameObject, false);
		}
		// The OK button shows only while watches are left.
		NGUITools.SetActive (okButton.gameObject, Game.Watch_AdsAllowed > 0);
	}

	public void Ok()
	{
		if (finishCallback != null)
		{
			finishCallback(true);
		}
		
		NGUITools.SetActive(gameObject, false);
	}

	public void Cancel()
	{
		if (finishCallback != null)
		{
			finishCallback(false);
		}
		
		NGUITools.SetActive(gameObject, false);
	}

	public void PlayTheAd()
	{	
		if (GSConnectionTests.instance.isNet)
		{
			// videoPrize is set before PlayAd so the handler treats this playback as a rewarded
			// video.
			AdColonyHandler.instance.videoPrize=true;
			AdColonyHandler.instance.PlayAd();
		}
		if (!GSConnectionTests.instance.isNet)
		{
			string text = Language.Get("alert_a_fail_transmission", "UIStrings");
			// Confirming retries through PlayTheAd, which checks the connection again; declining
			// pops this panel and pushes TitleUIState.
			AlertPanel.Show(text,  delegate (bool ok) 
			{
				if (ok) {
					PlayTheAd();
				} else {
					GameGui.instance.PopPanel();
					GameGui.instance.PushPanel("TitleUIState");
				}
			}, 
				true, true);
		}
	}

	public void ShutItDown()
	{
		// PopSelf runs before the object is deactivated.
		PopSelf();
		NGUITools.SetActive(gameObject, false);
	}

	/// <summary>
	/// Must be run with StartCoroutine; after timeToWait seconds it enables the OK button.
	/// </summary>
	public IEnumerator StartCountdown (float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		okButton.isEnabled = true;
	}
}
