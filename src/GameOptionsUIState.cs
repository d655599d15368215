/*
 * Lets the player pick one game option, stored as a number in Game.Options. Before showing, the
 * panel marks the current choice by enabling only its sprite. It then enables each option's button
 * and hides its lock overlay when the matching PlayerData.metaOptions count is above zero. A click
 * maps the option's label to its number, stores it, highlights it and closes the panel.
 */
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

/// <summary>
/// Defines the screen which lets the player
/// choose one unlocked game option:
///     Item Magnet, Homing Missile, Energy Barrier,
///     Shield Barrier, Rotating Shield, Health Regen
/// </summary>
public class GameOptionsUIState : AnimatedPanel 
{
    /// <summary>
    /// Indexed by option number: 0 is None, and 1 to 6 follow the order used in Clicking.
    /// </summary>
    public GameObject[] sprites;
    public UIButton ItemMagnetBtn;
    public UIButton HomingMissileBtn;
    public UIButton EnergyBarrierBtn;
    public UIButton ShieldBarrierBtn;
    public UIButton RotatingShieldBtn;
    public UIButton HealthRegenBtn;

    public GameObject LockItemMagnet;
    public GameObject LockHomingMissile;
    public GameObject LockEnergyBarrier;
    public GameObject LockShieldBarrier;
    public GameObject LockRotatingShiel;
    public GameObject LockHealthRegen;

    protected override void PanelWillShow()
    {
        SetActive(Game.Options);
        SetLockButton();
    }

    /// <summary>
    /// Each option is unlocked when its count is above zero; at zero or below, the button component
    /// is disabled and the lock object is shown.
    /// </summary>
    void SetLockButton()
    {
        if (PlayerData.metaOptions.itemMagnet > 0)
        {
            ItemMagnetBtn.enabled = true;
            LockItemMagnet.SetActive(false);
        }
        else
        {
            ItemMagnetBtn.enabled = false;
            LockItemMagnet.SetActive(true);
        }

        if (PlayerData.metaOptions.homingMissile > 0)
        {
            HomingMissileBtn.enabled = true;
            LockHomingMissile.SetActive(false);
        }
        else
        {
            HomingMissileBtn.enabled = false;
            LockHomingMissile.SetActive(true);
        }

        if (PlayerData.metaOptions.energyBarrier > 0)
        {
            EnergyBarrierBtn.enabled = true;
            LockEnergyBarrier.SetActive(false);
        }
        else
        {
            EnergyBarrierBtn.enabled = false;
            LockEnergyBarrier.SetActive(true);
        }

        if (PlayerData.metaOptions.shieldBarrier > 0)
        {
            ShieldBarrierBtn.enabled = true;
            LockShieldBarrier.SetActive(false);
        }
        else
        {
            ShieldBarrierBtn.enabled = false;
            LockShieldBarrier.SetActive(true);
        }

        if (PlayerData.metaOptions.rotatingShield > 0)
        {
            RotatingShieldBtn.enabled = true;
            LockRotatingShiel.SetActive(false);
        }
        else
        {
            RotatingShieldBtn.enabled = false;
            LockRotatingShiel.SetActive(true);
        }

        if (PlayerData.metaOptions.healthRegen > 0)
        {
            HealthRegenBtn.enabled = true;
            LockHealthRegen.SetActive(false);
        }
        else
        {
            HealthRegenBtn.enabled = false;
            LockHealthRegen.SetActive(true);
        }
    }

    /// <summary>
    /// Exactly one sprite is active when index is within the array; a negative or too large index
    /// leaves all sprites hidden. For example, index 2 activates sprites[2] only.
    /// </summary>
    void SetActive(int index)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            if (i != index)
            {
                sprites[i].SetActive(false);
            }
            else
            {
                sprites[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Receives the option's display name; the string must match one of the labels below exactly,
    /// including case and spacing.
    /// </summary>
    public void	Clicking(string options)
    {
        if(options == "None"){
           Game.Options = 0;
           SetActive(0);
        }else if(options == "Item Magnet"){
            Game.Options = 1;
            SetActive(1);

        }else if(options == "Homing Missile"){
            Game.Options = 2;
            SetActive(2);
        }
        else if(options == "Energy Barrier"){
            Game.Options = 3;
            SetActive(3);

        }else if(options == "Shield Barrier"){
            Game.Options = 4;
            SetActive(4);
        }
        else if(options == "Rotating Shield"){
            Game.Options = 5;
            SetActive(5);
        }
        else if(options == "Health Regen"){
            Game.Options = 6;
            SetActive(6);
        }
		// Reached for every string, so an unrecognized label leaves Game.Options unchanged but
		// still closes the panel.
		PopSelf();

	}

	/// <summary>
	/// Removes this panel by its registered name from the GUI stack.
	/// </summary>
	public void	PopSelf()
	{
		GameGui.instance.PopPanel("GameOptionsUIState");
	}

}
