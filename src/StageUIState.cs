/*
 * Prepares the panel shown before a stage starts. When shown, it stops the background sound and
 * resets the collected lua count. It then fills the title and stars from IntermissionUIState's
 * static stage data, and locks or unlocks the loadout buttons depending on whether shooting is
 * allowed. Next it refreshes the weapon, option and jump engine labels and icons. If the device is
 * online and an offline result is flagged in PlayerPrefs, it resends that result; if offline, it
 * raises an alert. The button handlers push or pop panels through GameGui.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;
using MiniJSON;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class StageUIState : AnimatedPanel
{
	public UILabel stageNameLabel;
	public UILabel weaponLabel;
	public UILabel optionsLabel;
	public UILabel jumpLabel;

	public GameObject[] starObject;
	public Texture2D[] texture2D;
	public UITexture[] texture;
	public GameObject[] blockTexture;

	protected override void PanelWillShow()
	{
		SoundManager.Instance.BackgroundSoundSource.Stop();

		// canShoot is computed first because both the button locking below and SetLabelText branch
		// on it.
		IntermissionUIState.canShoot = AreaUIState.CanShoot(IntermissionUIState._area, IntermissionUIState._stage);
		PlayerData.collectedLua = 0;

		if (PlayerController.isScoreAttack)
		{
			var text = Language.Get("txt_score_attack", "UIStrings");
			stageNameLabel.text = text;
			DisableStars();
		}
		else
		{
			var area = Language.Get("txt_area", "UIStrings") + " ";
			var stage = Language.Get("txt_stage", "UIStrings") + " ";
			// Only one leading zero is removed, so "03" shows as "3" and "00" as "0".
			string _stage = IntermissionUIState._stage;
			if (_stage.StartsWith("0"))
				_stage = _stage.Remove(0, 1);
			stageNameLabel.text = area + IntermissionUIState._area + "  " + stage + _stage;
			var title = IntermissionUIState._area + " - " + IntermissionUIState._stage;
			DisplayStars(IntermissionUIState.currentStars);
		}
		// When shooting is not allowed, Game.Options is forced to 0 before SetLabelText runs. That
		// sends SetLabelText into its display-only branch, which leaves the option unset.
		if( IntermissionUIState._area != "Score Attack" &&
		    !IntermissionUIState.canShoot )
		{
			Game.Options = 0;
			foreach(var item in blockTexture)
			{
				item.SetActive(true);
			}
			
			// This covers texture entries 0 to Length - 2; the last entry keeps whatever button
			// state it already had.
			for( var i = 0; i < texture.Length -1; ++i )
			{
				var button = texture[i].gameObject.GetComponent<UIButton>();
				button.enabled = false;
			}
		}
		else
		{
			foreach(var item in blockTexture)
			{
				item.SetActive(false);
			}
			
			for( var i = 0; i < texture.Length -1; ++i )
			{
				var button = texture[i].gameObject.GetComponent<UIButton>();
				button.enabled = true;
			}
		}
		// SetLabelText must run after Game.Options may have been cleared above, or it would show a
		// stale option.
		SetLabelText();
		
		// OfflineStageUpload repeats the flag check, so this guard only avoids building a request
		// while offline.
		if( GSConnectionTests.instance.isNet &&
		    PlayerPrefs.GetInt("OFFLINEStageToUpload") == 1)
		{
			OfflineStageUpload();
		}
		
		if (!GSConnectionTests.instance.isNet)
		{
			var text = Language.Get("alert_a_fail_transmission", "UIStrings");
			// Confirming the alert goes to the area panel; any other answer goes to the title
			// panel.
			AlertPanel.Show(text,
			                (bool _ok) => {
				if (_ok)
				{
					GameGui.instance.PushPanel("AreaUIState");
				}
				else
				{
					GameGui.instance.PushPanel("TitleUIState");
				}
				return;
			},
			                true, true
			                );
		}
	}
	
	private int GetStar(string stringData)
	{
		var starCount = 0;
		if (stringData.Contains("1")) ++starCount;
		if (stringData.Contains("2")) ++starCount;
		if (stringData.Contains("3")) ++starCount;
		return starCount;
	}
	
	/// <summary>
	/// Only the first star object is hidden; the per-star objects keep their previous state.
	/// </summary>
	private void DisableStars()
	{
		starObject[0].SetActive(false);
	}
	
	/// <summary>
	/// starObject[0] is shown again (score attack hides it); starObject[i] follows stars[i - 1], so
	/// stars needs at least starObject.Length - 1 entries.
	/// </summary>
	private void DisplayStars(bool[] stars)
	{
		starObject[0].SetActive(true);
		for (var i = 1; i < starObject.Length; i++)
		{
			if (stars[i - 1]) starObject[i].SetActive(true);
			else starObject[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// The texture2D array is laid out by index: weapons at 0 to 4 follow Game.Weapon, options at 5
	/// to 11 follow Game.Options + 5 (5 means none), and jump engines sit at 12 to 16. For example,
	/// Game.Options 3 selects texture2D[8].
	/// </summary>
	private void SetLabelText()
	{
		texture[0].mainTexture = texture2D[Game.Weapon]; 
		texture[1].mainTexture = texture2D[Game.Options + 5];
		
		// A Game.Weapon value outside 0 to 4 leaves weaponLabel unchanged.
		if (Game.Weapon == 0)
		{
			weaponLabel.text = Language.Get("txt_weapon_normal", "UIStrings")+ " Lv" + PlayerData.metaWeapons.normal;
		}
		else if (Game.Weapon == 1)
		{
			weaponLabel.text = Language.Get("txt_weapon_double", "UIStrings")+ " Lv" + PlayerData.metaWeapons.doubleShot;
		}
		else if (Game.Weapon == 2)
		{
			weaponLabel.text = Language.Get("txt_weapon_wide", "UIStrings")+ " Lv" + PlayerData.metaWeapons.wideShot;
		}
		else if (Game.Weapon == 3)
		{
			weaponLabel.text = Language.Get("txt_weapon_laser", "UIStrings")+ " Lv" + PlayerData.metaWeapons.piercingLazer;
		}
		else if (Game.Weapon == 4)
		{
			weaponLabel.text = Language.Get("txt_weapon_short", "UIStrings")+ " Lv" + PlayerData.metaWeapons.shortRange;
		}
		
		// With no option chosen and shooting allowed, the first owned option is picked in a fixed
		// order: magnet, missile, energy, shield, rotate, health. It is written into Game.Options,
		// so the choice persists. If none is owned, Options stays 0 and the option icon is hidden.
		if (Game.Options == 0 && IntermissionUIState.canShoot)
		{
			optionsLabel.text = string.Empty;
			if (PlayerData.metaOptions.itemMagnet > 0)
			{
				Game.Options = 1;
				optionsLabel.text = Language.Get("txt_option_magnet", "UIStrings");
			}
			else if (PlayerData.metaOptions.homingMissile > 0)
			{
				Game.Options = 2;
				optionsLabel.text = Language.Get("txt_option_missile", "UIStrings");
			}
			else if (PlayerData.metaOptions.energyBarrier > 0)
			{
				Game.Options = 3;
				optionsLabel.text = Language.Get("txt_option_energy", "UIStrings");
			}
			else if (PlayerData.metaOptions.shieldBarrier > 0)
			{
				Game.Options = 4;
				optionsLabel.text = Language.Get("txt_option_shield", "UIStrings");
			}
			else if (PlayerData.metaOptions.rotatingShield > 0)
			{
				Game.Options = 5;
				optionsLabel.text = Language.Get("txt_option_rotate", "UIStrings");
			}
			else if (PlayerData.metaOptions.healthRegen > 0)
			{
				Game.Options = 6;
				optionsLabel.text = Language.Get("txt_option_health", "UIStrings");
			}
			
			texture[1].mainTexture = texture2D[Game.Options + 5];
			if(Game.Options == 0)
				texture[1].gameObject.SetActive(false);
			else
				texture[1].gameObject.SetActive(true);
		}
		else if (Game.Options == 0 && !IntermissionUIState.canShoot)
		{
			// This uses the same priority order, but the result goes only into a local variable,
			// so Game.Options stays 0 and the option is shown without being equipped.
			optionsLabel.text = string.Empty;
			var option = 0;
			if (PlayerData.metaOptions.itemMagnet > 0)
			{
				option = 1;
				optionsLabel.text = Language.Get("txt_option_magnet", "UIStrings");
			}
			else if (PlayerData.metaOptions.homingMissile > 0)
			{
				option = 2;
				optionsLabel.text = Language.Get("txt_option_missile", "UIStrings");
			}
			else if (PlayerData.metaOptions.energyBarrier > 0)
			{
				option = 3;
				optionsLabel.text = Language.Get("txt_option_energy", "UIStrings");
			}
			else if (PlayerData.metaOptions.shieldBarrier > 0)
			{
				option = 4;
				optionsLabel.text = Language.Get("txt_option_shield", "UIStrings");
			}
			else if (PlayerData.metaOptions.rotatingShield > 0)
			{
				option = 5;
				optionsLabel.text = Language.Get("txt_option_rotate", "UIStrings");
			}
			else if (PlayerData.metaOptions.healthRegen > 0)
			{
				option = 6;
				optionsLabel.text = Language.Get("txt_option_health", "UIStrings");
			}
			
			// With option 0 this is index 5, but the icon is hidden right after.
			texture[1].mainTexture = texture2D[option + 5];
			if(option == 0)
				texture[1].gameObject.SetActive(false);
			else
				texture[1].gameObject.SetActive(true);
		} 
		else if (Game.Options == 1)
		{
			// A nonzero Game.Options only reaches here when the locking step did not clear it, so
			// the option button is re-enabled to allow changing the choice.
			optionsLabel.text = Language.Get("txt_option_magnet", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		else if (Game.Options == 2)
		{
			optionsLabel.text = Language.Get("txt_option_missile", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		else if (Game.Options == 3)
		{
			optionsLabel.text = Language.Get("txt_option_energy", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		else if (Game.Options == 4)
		{
			optionsLabel.text = Language.Get("txt_option_shield", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		else if (Game.Options == 5)
		{
			optionsLabel.text = Language.Get("txt_option_rotate", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		else if (Game.Options == 6)
		{
			optionsLabel.text = Language.Get("txt_option_health", "UIStrings");
			var button = texture[1].gameObject.GetComponent<UIButton>();
			button.enabled = true;
		}
		
		// Game.JumpEngine is matched against the first element of each HomeUIState engine array. A
		// value of 0 counts as normal, and any unmatched value also falls back to the normal icon
		// and label.
		if (Game.JumpEngine == HomeUIState.instance.minimumJumpEngine[0])
		{
			jumpLabel.text = Language.Get("txt_engine_minimum", "UIStrings");
			texture[2].mainTexture = texture2D[12];
		}
		else if (Game.JumpEngine == HomeUIState.instance.normalJumpEngine[0] || Game.JumpEngine == 0)
		{
			texture[2].mainTexture = texture2D[13];
			jumpLabel.text = Language.Get("txt_engine_normal", "UIStrings");
		}
		else if (Game.JumpEngine == HomeUIState.instance.powerJumpEngine[0])
		{
			texture[2].mainTexture = texture2D[14];
			jumpLabel.text = Language.Get("txt_engine_power", "UIStrings");
		}
		else if (Game.JumpEngine == HomeUIState.instance.hipowerJumpEngine[0])
		{
			texture[2].mainTexture = texture2D[15];
			jumpLabel.text = Language.Get("txt_engine_hipower", "UIStrings");
		}
		else if (Game.JumpEngine == HomeUIState.instance.ultrapowerJumpEngine[0])
		{
			texture[2].mainTexture = texture2D[16];
			jumpLabel.text = Language.Get("txt_engine_ultrapower", "UIStrings");
		}
		else
		{
			texture[2].mainTexture = texture2D[13];
			jumpLabel.text = Language.Get("txt_engine_normal", "UIStrings");
		}
	}
	
	public void PopSelf()
	{
		GameGui.instance.PopPanel("StageUIState");
	}
	
	public void PushSelectWeaponPanel()
	{
		GameGui.instance.PushPanel("SelectWeaponUIState");
	}
	
	public void PushOptionPanel()
	{
		GameGui.instance.PushPanel("GameOptionsUIState");   
	}

	public void PushJumpEnginePanel()
	{
		GameGui.instance.PushPanel("JumpEngineUIState");
	}

	/// <summary>
	/// The background sound is paused rather than stopped before moving on to the intermission
	/// panel.
	/// </summary>
	public void StageOne()
	{
		SoundManager.Instance.PauseBackgroundSound(true);
		
		GameGui.instance.PushPanel("IntermissionUIState");
	}
	
	// Offlineのとき
	public void OfflineStageUpload()
	{
		// The method sends nothing unless a pending upload is flagged.
		if( PlayerPrefs.GetInt("OFFLINEStageToUpload") == 1)
		{
			var eventKey = "STAGE_END";
			var attribute = "SC_REQ_DATA";
			
			var data = new GameSparks.Core.GSRequestData ();
			data.Add("area", PlayerPrefs.GetString("OFFLINEarea"));
			data.Add("stage", PlayerPrefs.GetString("OFFLINEstage"));
			// Each star is stored as an int, and only the value 1 counts as earned.
			bool[] stars = {PlayerPrefs.GetInt("OFFLINEstar1") == 1,
				PlayerPrefs.GetInt("OFFLINEstar2") == 1,
				PlayerPrefs.GetInt("OFFLINEstar3") == 1};
			data.Add("stars", stars);
			data.Add("playTimes", PlayerPrefs.GetInt("OFFLINEplayTimes"));
			data.Add("lua", PlayerPrefs.GetInt("OFFLINElua"));
			data.Add("exp", PlayerPrefs.GetFloat("OFFLINEexp"));
			data.Add("clear", PlayerPrefs.GetInt("OFFLINEclear") == 1);
			
			// The upload is sent as a STAGE_END event, with the success and error handlers below
			// as callbacks.
			GameClient.SendEventRequest(eventKey, attribute, data, StageEndResponeCallBack, ErrorStageEndResponeCallBack, true);
		}
	}
	
	private void ErrorStageEndResponeCallBack (LogEventResponse _response)
	{
	}
	
	/// <summary>
	/// The flag is cleared only on success. After an error it stays 1, so the next time this panel
	/// is shown online the upload is attempted again.
	/// </summary>
	private void StageEndResponeCallBack (LogEventResponse _response)
	{
		Debug.Log("Offline Stage upload worked");
		PlayerPrefs.SetInt("OFFLINEStageToUpload", 0);
	}
}
