/*
 * One stage entry on the area screen: it shows the stage name, the stamina cost and the earned
 * stars. On press it either offers a stamina restore or asks AreaUIState to show the stage
 * preview. A restore spends one present gem first when there is one and then sends a
 * REFRESH_STAMINA event. On an Ok result it loads the stage scene, records the stage in
 * IntermissionUIState's static fields and pushes the StageUIState panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;

public class StageUI : MonoBehaviour {
	[SerializeField]
	private GameObject[] starObject;

	[SerializeField]
	private GameObject[] nonStarObject;

	private Stage _stage;
	public Stage stage {
		get{
			return _stage;
		}
		set{
			_stage = value;
		}
	}

	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel staminaLabel;
	[SerializeField]
	private UILabel staminaValue;

	public int levelIndexInStage;

	string stageName;

	// Use this for initialization
	void Start () {
		// stage must be set before Start runs. One leading zero is dropped, so area 2 with stage
		// 03 shows as "2 - 3".
		string stageNumberString = stage.stage;
		if(stage.stage.StartsWith("0")){
			stageNumberString = stageNumberString.Remove(0, 1);
		}

		stageName = stage.area + " - " + stageNumberString;

		nameLabel.text = stageName;

		staminaLabel.text = Language.Get ("txt_stamina", "UIStrings");
		staminaValue.text = stage.stamina.ToString();

		bool[] stageStars = stage.stars;
		DisplayStars (stageStars);
	}

	public void PushIntermissionUIState(){
		IntermissionUIState._clear = stage.clear;
		// When the stage costs more stamina than the player has, no preview is shown and a restore
		// is offered instead.
		if(stage.stamina > Game.Stamina){
			string alert_question = Language.Get("alert_q_stamina_restore", "UIStrings");
			AlertPanel.Show(alert_question, (bool ok) => {
				if (ok) {
					RefreshStamina ();
				}
			}, true, true);
		}else{
			UnityEngine.Object.FindObjectOfType<AreaUIState>().ShowStageSelectScreenImage(true, stageSpriteIndex(), stage);

			// Unlocked stages pass true and the stage to the preview; locked stages pass false and
			// null.
			if(PlayerData.IsUnlocked(stage)){
				UnityEngine.Object.FindObjectOfType<AreaUIState>().ShowStageSelectScreenImage(true, stageSpriteIndex(), stage);
			} else{
				UnityEngine.Object.FindObjectOfType<AreaUIState>().ShowStageSelectScreenImage(false, stageSpriteIndex(), null);
			}
		}
	}

	/// <summary>
	/// The sprite index is an area offset plus the level's position within the area: area 1 adds 0,
	/// area 2 adds 8, area 3 adds 16, area 4 adds 26 and area 5 adds 38. Example: area 3 with
	/// levelIndexInStage 2 gives 18; any other area gives 0.
	/// </summary>
	int stageSpriteIndex(){
		int indexSpriteNumber = 0;

		if(_stage.area == "1"){
			indexSpriteNumber = levelIndexInStage;
		} else if(_stage.area == "2"){
			indexSpriteNumber = 8 + levelIndexInStage;
		} else if(_stage.area == "3"){
			indexSpriteNumber = 16 + levelIndexInStage;
		} else if(_stage.area == "4"){
			indexSpriteNumber = 26 + levelIndexInStage;
		} else if(_stage.area == "5"){
			indexSpriteNumber = 38 + levelIndexInStage;
		}
		Debug.LogError("INDEX : " + indexSpriteNumber);
		return indexSpriteNumber;
	}

	/// <summary>
	/// Starts the scene load, copies the stage's fields into IntermissionUIState's static fields
	/// and ResultUIState.minusStamina, then pushes StageUIState.
	/// </summary>
	System.Collections.IEnumerator PushIntermissionUIStateIE(){
		yield return new WaitForSeconds (0.0f);
		LevelLoader.Load(stage.scene);
		IntermissionUIState._before = true;
		IntermissionUIState._area = stage.area;
		IntermissionUIState._stage = stage.stage;
		IntermissionUIState._scene = stage.scene;
		IntermissionUIState._stamina = stage.stamina;
		IntermissionUIState._exp = stage.exp;
		IntermissionUIState.currentStars = stage.stars;
		ResultUIState.minusStamina = stage.stamina;
		GameGui.instance.PushPanel("StageUIState");
	}

	/// <summary>
	/// Loops over starObject, so stars and nonStarObject need at least as many entries.
	/// </summary>
	void DisplayStars(bool[] stars){
		for (int i = 0; i < starObject.Length; i++) {
			if(stars[i]){
				starObject[i].SetActive(true);
				nonStarObject[i].SetActive(false);
			}
			else{
				starObject[i].SetActive(false);
				nonStarObject[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// When the player has a present gem, spends one through a separate TRANSFER_GEMS request, then
	/// asks the server to refresh stamina.
	/// </summary>
	public void RefreshStamina(){
		if(Game.Gems_Present >= 1){
			transfer_gems(1);
		}
		//リクエストに送るイベントキー
		string eventKey = "REFRESH_STAMINA";

		GameClient.SendEventRequest(eventKey, RefreshStaminaResponeCallBack, ErrorRefreshStaminaResponeCallBack);
	}

	private void RefreshStaminaResponeCallBack(LogEventResponse res){
		string _result = res.ScriptData.GetString("result");
		// Any result other than Ok is treated as a lack of gems, and the player is offered the
		// purchase panel.
		if(_result == "Ok"){
			int stamina = (int)res.ScriptData.GetInt("stamina");
			// Drops a leading zero by taking only the second character: area 1 with stage 03 gives
			// stage13, while stage 12 gives stage112.
			if(stage.stage[0].ToString() == "0"){
				MapLoader.LevelName = "stage" + stage.area + stage.stage[1];
			}else{
				MapLoader.LevelName = "stage" + stage.area + stage.stage;
			}
			Debug.LogError("after restore stamina - Stage LOAD " + MapLoader.LevelName);
			// Stamina is taken from the server's reply before the scene load and the handoff to
			// IntermissionUIState through its static fields.
			Game.Stamina = stamina;
			LevelLoader.Load(stage.scene);
			IntermissionUIState._before = true;
			IntermissionUIState._area = stage.area;
			IntermissionUIState._stage = stage.stage;
			IntermissionUIState._scene = stage.scene;
			IntermissionUIState._stamina = stage.stamina;
			IntermissionUIState._exp = stage.exp;
			IntermissionUIState.currentStars = stage.stars;
			Game.reduceGames(1);
			ResultUIState.minusStamina = stage.stamina;
			GameGui.instance.PushPanel("StageUIState");
		}else{
			string alert_question = Language.Get("alert_q_gem_buy", "UIStrings");
			AlertPanel.Show(alert_question, (bool ok) => {
				if (ok) {
					GameGui.instance.PushPanel("IAPUIState");
				}
			}, true, true);
		}
	}

	/// <summary>
	/// On a transmission error the player can retry the whole refresh or go back to the title
	/// panel.
	/// </summary>
	private void ErrorRefreshStaminaResponeCallBack(LogEventResponse res){
		string alert_question = Language.Get("alert_a_fail_transmission", "UIStrings");
		AlertPanel.Show(alert_question, (bool _ok) => {
			if(_ok){
				RefreshStamina();
			}else{
				GameGui.instance.PushPanel("TitleUIState");
			}
		}, true, true);
	}

	/// <summary>
	/// Sends a TRANSFER_GEMS event that carries the amount as an attribute.
	/// </summary>
	private void transfer_gems(int amount) {
		new LogEventRequest().SetEventKey("TRANSFER_GEMS").SetEventAttribute("amount", amount).Send((response) => {
			GSData scriptData = response.ScriptData;
		});
	}
}
