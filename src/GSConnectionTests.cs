using GameSparks.Core;
using UnityEngine;

/// <summary>
/// Connection state, the player's id for the offer wall, and the server settings read before the
/// home screen.
/// </summary>
public class GSConnectionTests : MonoBehaviour
{
	private static GSConnectionTests _instance;

	public static GSConnectionTests instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<GSConnectionTests>();
			return _instance;
		}
	}

	public int GemsToRewardforVideo;
	public int RuwaToRewardforVideo = 500;
	public int timeBetweenAdButton = 30;
	public bool IAPActive;
	public bool canWipe;

	/// <summary>
	/// Online: the backend is reachable now.
	/// </summary>
	public bool isNet
	{
		get { return GS.Available; }
	}

	public string guid
	{
		get { return Game.UserName; }
	}

	/// <summary>
	/// Asks the server; pushes the panel when it answers, else offers a retry (No goes to the
	/// title screen).
	/// </summary>
	public void CheckIfOnline(string panelName)
	{
		if (isNet)
			GameClient.SendEventRequest(Constants.SCCheckOnline, res => GameGui.instance.PushPanel(panelName), res => NetAlert(panelName));
		else
			NetAlert(panelName);
	}

	private void NetAlert(string panelName)
	{
		BusyPanel.Unblock();
		AlertPanel.Show(Language.Get("alert_a_fail_transmission", "UIStrings"), ok =>
		{
			if (ok)
				CheckIfOnline(panelName);
			else
				GameGui.instance.PushPanel("TitleUIState");
		}, true, true);
	}

	/// <summary>
	/// Reads the ad reward sizes and the ad button interval from the loaded settings.
	/// </summary>
	public void GrabRewardsEarly()
	{
		if (PlayerData.allSettingsProfiles == null)
			return;

		foreach (SettingsProfile setting in PlayerData.allSettingsProfiles)
		{
			if (setting.shortCode == "WatchAdsToGetGemReward")
				GemsToRewardforVideo = setting.wholeNumber;
			else if (setting.shortCode == "WatchAdsToGetRuwaReward")
				RuwaToRewardforVideo = setting.wholeNumber;
			else if (setting.shortCode == "WatchAdsTimeBetweeButtonShow")
				timeBetweenAdButton = setting.wholeNumber;
		}
	}

	/// <summary>
	/// Reloads the three boost times from the player's data on the server.
	/// </summary>
	public void RefreshBoosts()
	{
		GameClient.SendEventRequest(Constants.SCPlayerData, res =>
		{
			foreach (string boost in new[] { "Lua", "Health", "Damage" })
			{
				double? time = res.ScriptData.GetDouble("boost2x" + boost + "Time");
				if (time.HasValue)
					BoostTime.Get("Boost2x" + boost).FullTime = (float)time.Value;
			}
		}, null, false);
	}
}
