/*
 * Lets the player choose one of five shot types, stored as the index 0 to 4 in Game.Weapon. Each
 * time the panel is about to show, it highlights the sprite for the current index and locks the
 * buttons for weapons whose count in PlayerData.metaWeapons is not positive. Each pick handler
 * writes its index, refreshes the highlight, then pops this panel from GameGui. Normal shot has no
 * button or lock field here, so nothing in this class ever blocks it.
 */
using UnityEngine;

public class SelectWeaponUIState : AnimatedPanel {

    public GameObject normalSprite;
    public GameObject doubleSprite;
    public GameObject wideSprite;
    public GameObject lazerSprite;
    public GameObject shortRangeSprite;

    public UIButton doubleBtn;
    public UIButton wideBtn;
    public UIButton lazerBtn;
    public UIButton shortRangeBtn;

    public GameObject lockDouble;
    public GameObject lockWide;
    public GameObject lockLazer;
    public GameObject lockShortRange;

    /// <summary>
    /// Both refreshes read shared state at show time, so a weapon unlocked while the panel was
    /// hidden shows as unlocked the next time it opens.
    /// </summary>
    protected override void PanelWillShow() {
        SetActiveWeapon();
        SetLockButton();
    }

    public void PopSelf() {
        // The panel is popped by this literal string rather than by type, so renaming the class
        // leaves this key unchanged.
        GameGui.instance.PopPanel("SelectWeaponUIState");
    }

    /// <summary>
    /// A count of 1 or more unlocks a weapon, while 0 or a negative count keeps it locked. Locking
    /// disables the UIButton component and shows the lock overlay, but the button object itself
    /// stays visible.
    /// </summary>
    void SetLockButton() {
        if (PlayerData.metaWeapons.doubleShot > 0) {
            doubleBtn.enabled = true;
            lockDouble.SetActive(false);
        } else {
            doubleBtn.enabled = false;
            lockDouble.SetActive(true);
        }

        if (PlayerData.metaWeapons.wideShot > 0) {
            wideBtn.enabled = true;
            lockWide.SetActive(false);
        } else {
            wideBtn.enabled = false;
            lockWide.SetActive(true);
        }

        if (PlayerData.metaWeapons.piercingLazer > 0) {
            lazerBtn.enabled = true;
            lockLazer.SetActive(false);
        } else {
            lazerBtn.enabled = false;
            lockLazer.SetActive(true);
        }

        if (PlayerData.metaWeapons.shortRange > 0) {
            shortRangeBtn.enabled = true;
            lockShortRange.SetActive(false);
        } else {
            shortRangeBtn.enabled = false;
            lockShortRange.SetActive(true);
        }
    }

    /// <summary>
    /// Exactly one sprite ends up active for indices 0 to 4; for example, 3 shows only lazerSprite.
    /// Any other value leaves all sprites as they were.
    /// </summary>
    public void SetActiveWeapon()
    {
        if (Game.Weapon == 0)
        {
            normalSprite.SetActive(true);
            doubleSprite.SetActive(false);
            wideSprite.SetActive(false);
            lazerSprite.SetActive(false);
            shortRangeSprite.SetActive(false);
        }
        else if (Game.Weapon == 1)
        {
            normalSprite.SetActive(false);
            doubleSprite.SetActive(true);
            wideSprite.SetActive(false);
            lazerSprite.SetActive(false);
            shortRangeSprite.SetActive(false);
        }
        else if (Game.Weapon == 2)
        {
            normalSprite.SetActive(false);
            doubleSprite.SetActive(false);
            wideSprite.SetActive(true);
            lazerSprite.SetActive(false);
            shortRangeSprite.SetActive(false);
        }
        else if (Game.Weapon == 3)
        {
            normalSprite.SetActive(false);
            doubleSprite.SetActive(false);
            wideSprite.SetActive(false);
            lazerSprite.SetActive(true);
            shortRangeSprite.SetActive(false);
        }
        else if (Game.Weapon == 4)
        {
            normalSprite.SetActive(false);
            doubleSprite.SetActive(false);
            wideSprite.SetActive(false);
            lazerSprite.SetActive(false);
            shortRangeSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Index 0 matches the first branch of SetActiveWeapon.
    /// </summary>
    public void NormalShot()
    {
        Game.Weapon = 0;
        SetActiveWeapon();
        PopSelf();
    }

    public void DoubleShot()
    {
        Game.Weapon = 1;
        SetActiveWeapon();
        PopSelf();
    }

    public void WideShot()
    {
        Game.Weapon = 2;
        SetActiveWeapon();
        PopSelf();
    }

    /// <summary>
    /// Index 3 matches the piercingLazer lock checked in SetLockButton.
    /// </summary>
    public void PiercingLazer()
    {
        Game.Weapon = 3;
        SetActiveWeapon();
        PopSelf();
    }

    /// <summary>
    /// Index 4 matches the shortRange lock checked in SetLockButton.
    /// </summary>
    public void ShortRange()
    {
        Game.Weapon = 4;
        SetActiveWeapon();
        PopSelf();
    }
}
