/*
 * Login options panel that closes itself, opens the data-loading panel, or starts a new account
 * after a confirming alert.
 */
using UnityEngine;

public class LoginOptionsUIState : AnimatedPanel
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void Cancel()
    {
        GameGui.instance.PopPanel("LoginOptionsUIState");
    }

    public void LoadData()
    {
        GameGui.instance.PushPanel("LoadDataUIState");
    }
    public void CreateNewAccount()
    {
        string alert = Language.Get("alert_w_account_create", "UIStrings");
        AlertPanel.Show(alert, delegate(bool ok)
        {
            if (ok)
            {
                // Confirming wipes every PlayerPrefs key, then sets hasPlayed so the first-play
                // check in LogoUIState sees a returning player.
                PlayerPrefs.DeleteAll();
                GameGui.instance.PopPanel("LoginOptionsUIState");
                PlayerPrefs.SetInt("hasPlayed", 1);
            }
            else
            { }
        }, true,true);
    }

}
