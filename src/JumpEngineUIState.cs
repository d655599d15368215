/*
 * Lets the player pick a jump setting. When shown, it highlights the sprite matching the current
 * Game.JumpEngine value and locks each button whose count in PlayerData.metaJumps is zero. A
 * choice writes the Game settings and pops the panel.
 */
using UnityEngine;

public class JumpEngineUIState : AnimatedPanel
{
	public GameObject[] sprites;
	public UIButton MiniumJumpBtn;
	public UIButton NormalJumpBtn;
	public UIButton PowerJumpBtn;
	public UIButton HighPowerJumpBtn;
	public UIButton UltraPowerJumpBtn;
	public GameObject LockMiniumJump;
	public GameObject LockNormalJump;
	public GameObject LockPowerJump;
	public GameObject LockHighPowerJump;
	public GameObject LockUltraPowerJump;

	/// <summary>
	/// Index of the highlighted sprite; it keeps its previous value when no engine value matches.
	/// </summary>
	private int _index;

	public void PopSelf()
	{
		GameGui.instance.PopPanel("JumpEngineUIState");
	}

	protected override void PanelWillShow ()
	{
		SetActive ();
		SetLockButton ();
	}

	/// <summary>
	/// A count above zero enables the button and hides its lock overlay; zero or less disables it
	/// and shows the overlay.
	/// </summary>
	private void SetLockButton(){
		if (PlayerData.metaJumps.minimum > 0) {
			MiniumJumpBtn.enabled = true;
			LockMiniumJump.SetActive(false);
		} else {
			MiniumJumpBtn.enabled = false;
			LockMiniumJump.SetActive (true);
		}

		if (PlayerData.metaJumps.normal > 0) {
			NormalJumpBtn.enabled = true;
			LockNormalJump.SetActive(false);
		} else {
			NormalJumpBtn.enabled = false;
			LockNormalJump.SetActive (true);
		}

		if (PlayerData.metaJumps.power > 0) {
			PowerJumpBtn.enabled = true;
			LockPowerJump.SetActive(false);
		} else {
			PowerJumpBtn.enabled = false;
			LockPowerJump.SetActive (true);
		}

		if (PlayerData.metaJumps.hipower > 0) {
			HighPowerJumpBtn.enabled = true;
			LockHighPowerJump.SetActive(false);
		} else {
			HighPowerJumpBtn.enabled = false;
			LockHighPowerJump.SetActive (true);
		}

		if (PlayerData.metaJumps.ultrapower > 0) {
			UltraPowerJumpBtn.enabled = true;
			LockUltraPowerJump.SetActive(false);
		} else {
			UltraPowerJumpBtn.enabled = false;
			LockUltraPowerJump.SetActive (true);
		}
	}

	/// <summary>
	/// Compares the current value with the first entry of each HomeUIState engine array in order,
	/// and the first match wins.
	/// </summary>
	private void checkIndex(){
		if (Game.JumpEngine == HomeUIState.instance.minimumJumpEngine[0]) {
			_index = 0;
		} else if (Game.JumpEngine == HomeUIState.instance.normalJumpEngine[0]) {
			_index = 1;
		} else if (Game.JumpEngine == HomeUIState.instance.powerJumpEngine[0]) {
			_index = 2;
		} else if (Game.JumpEngine == HomeUIState.instance.hipowerJumpEngine[0]) {
			_index = 3;
		} else if (Game.JumpEngine == HomeUIState.instance.ultrapowerJumpEngine[0]) {
			_index = 4;
		}
	}

	/// <summary>
	/// Leaves only sprites[_index] active; for example, _index 2 shows sprite 2 and hides the rest.
	/// </summary>
	private void SetActive(){
		checkIndex ();
		for (int i=0; i<sprites.Length; i++) {
			if (i != _index) {
				sprites[i].SetActive(false);
			} else {
				sprites[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Option strings must match the callers exactly, including "Mimimum", and "Normal" sets 1f
	/// directly. An unknown string leaves the value unchanged but still closes the panel.
	/// </summary>
	public void Clicking(string options){
		if (options == "Mimimum") {
			Game.JumpEngine = SROptions.Current.MiniumJump;
		} else if (options == "Normal") {
			Game.JumpEngine = 1f;
		} else if (options == "Power") {
			Game.JumpEngine = SROptions.Current.PowerJump;
		} else if (options == "Hi-Power") {
			Game.JumpEngine = SROptions.Current.HighPowerJump;
		} else if (options == "UltraPower") {
			Game.JumpEngine = SROptions.Current.UltraPowerJump;
		}
		PopSelf();
	}

	/// <summary>
	/// Copies all four shoe parameters into Game before closing.
	/// </summary>
	public void onSelectShoes(JumpParameters shoesParameter)
    {
        Game.JumpEngine = shoesParameter.jumpPower;
        Game.DashLengthEngine = shoesParameter.dashLength;
        Game.GravityEngine = shoesParameter.gravity;
        Game.DriftForceEngine = shoesParameter.driftSpeed;
        PopSelf();
    }
}
