/*
 * Shop panel that shows the Lua and gem balances, switches the background music on entry and lays
 * out the jump engines not yet owned. While the panel is enabled it shows a loading indicator
 * until ShopItemUI calls DoneLoading.
 */
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Core;

public class ShopUIState : AnimatedPanel
{
	[SerializeField]
	private UILabel				luaLabel;
	[SerializeField]
	private UILabel				gemLabel;
	[SerializeField]
	private GameObject			JumpEngineObj;
	[SerializeField]
	private GameObject			JumpEngineMinimum;
	[SerializeField]
	private GameObject			JumpEnginePower;
	[SerializeField]
	private GameObject			JumpEngineHiPower;
	[SerializeField]
	private GameObject			JumpEngineUltraPower;
	[SerializeField]
	private GameObject			Loading;
	/// <summary>
	/// X position of the first visible jump engine; each later one steps 300 to the right.
	/// </summary>
	float jumpEngineX = -200f;
	protected override void PanelWillShow ()
	{
		ResetJumpEngine();
		UpdateLuaText ();
		// Arriving from HomeUIState restarts the background music with the NormalEnd track;
		// arriving from any other panel resumes the paused track.
		if (GameGui.instance.lastPanel != null && GameGui.instance.lastPanel.name == "HomeUIState") {
			SoundManager.Instance.BackgroundSoundSource.Stop();
			SoundManager.Instance.PlayBackgroundSound ("NormalEnd");
		} else {
			SoundManager.Instance.continuePlayBackground = false;
			SoundManager.Instance.PauseBackgroundSound(false);
		}
	}

	public void UpdateLuaText(){
		// Padded with zeros to five digits, so 42 Lua shows as 00042; the gem label shows the sum
		// of Gems and Gems_Present.
		luaLabel.text = Game.Lua.ToString( "00000" );
		int gems = (Game.Gems+Game.Gems_Present);
		gemLabel.text = gems.ToString( "00000" );
	}

	public void PopSelf(){
		SoundManager.Instance.continuePlayBackground = false;

		GameGui.instance.PopPanel("ShopUIState");

	}

	public void PushIPAUIState(){
		SoundManager.Instance.continuePlayBackground = true;

		GameGui.instance.PushPanel("IAPUIState");
	}

	/// <summary>
	/// Hides each engine whose level is above zero and packs the rest from left to right at y 100.
	/// With only minimum owned, power sits at -200, hipower at 100 and ultrapower at 400. When all
	/// four are owned, the whole group is hidden.
	/// </summary>
	public void ResetJumpEngine(){
		int count = 0;
		if(PlayerData.metaJumps.minimum > 0){
			JumpEngineMinimum.SetActive(false);
		}else{
			JumpEngineMinimum.SetActive(true);
			JumpEngineMinimum.transform.localPosition = new Vector3(jumpEngineX+(count * 300.0f), 100, 0);
			count++;
		}

		if(PlayerData.metaJumps.power > 0){
			JumpEnginePower.SetActive(false);
		}else{
			JumpEnginePower.SetActive(true);
			JumpEnginePower.transform.localPosition = new Vector3(jumpEngineX+(count * 300.0f), 100, 0);
			count++;
		}

		if(PlayerData.metaJumps.hipower > 0){
			JumpEngineHiPower.SetActive(false);
		}else{
			JumpEngineHiPower.SetActive(true);
			JumpEngineHiPower.transform.localPosition = new Vector3(jumpEngineX+(count * 300.0f), 100, 0);
			count++;
		}

		if(PlayerData.metaJumps.ultrapower > 0){
			JumpEngineUltraPower.SetActive(false);
		}else{
			JumpEngineUltraPower.SetActive(true);
			JumpEngineUltraPower.transform.localPosition = new Vector3(jumpEngineX+(count * 300.0f), 100, 0);
			count++;
		}

		if(count == 0){
			JumpEngineObj.SetActive(false);
		}
	}

	public void DoneLoading(){
		Loading.SetActive(false);
	}

	/// <summary>
	/// The loading indicator is shown on both enable and disable, so it is already visible when the
	/// panel next opens.
	/// </summary>
	void OnEnable(){
		Loading.SetActive(true);
	}

	void OnDisable(){
		Loading.SetActive(true);
	}

}
