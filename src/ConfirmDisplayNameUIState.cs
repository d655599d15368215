/*
 * Lets the player confirm a display name, filter it for bad words and send it to the server. The
 * OK button is disabled on show, and Update enables it only after the input has changed and holds
 * something other than spaces. sendDisplayName runs checkBadword and either sends the change
 * request behind a busy block or clears the input after an alert. On success the name is stored in
 * StaticValues and the home panel is pushed.
 */
using System;
using System.Collections.Generic;
using Crosstales.BWF;
using Crosstales.BWF.Model;
using GameSparks.Api.Requests;
using UnityEngine;

using GameSparks.Api.Responses;

public class ConfirmDisplayNameUIState : AnimatedPanel
{
    public UIInput inputControl;
    public UILabel displayNameLabel;
    public string errorHeader;
    public string errorContent;
    public UIButton okButton;
    private bool isChanged;
    private bool notWhiteSpace;

    void Update()
    {
        if (isChanged && inputControl.value != null && !ConsistsOfWhiteSpace(inputControl.value))
        {
            okButton.isEnabled = true;
        }

        if(inputControl.value == null || ConsistsOfWhiteSpace(inputControl.value))
        {
            okButton.isEnabled = false;
        }
    }

    void Start()
    {
        EventDelegate.Add(inputControl.onChange, OnChangeText);

    }

    void OnChangeText()
    {
        isChanged = true;
    }

    public bool ConsistsOfWhiteSpace(string s)
    {
        // An empty string holds no non-space character and so returns true; only the ASCII space
        // counts as blank.
        foreach (char c in s)
        {
            if (c != ' ') return false;
        }
        return true;
    }


    protected override void PanelWillShow()
    {
        SoundManager.Instance.GameplaySoundSource.Stop();
        okButton.isEnabled = false;
    }

    public void sendDisplayName()
    {
        if (!checkBadword())
        {
            BusyPanel.Block();
            GameClient.ChangeUserDisplayNameRequestClient(displayNameLabel.text, ChangeDisplayNameResponeCallBack, ErrorChangeDisplayNameResponeCallBack);
            
        }
        else
        {
            AlertPanel.Show(errorHeader, errorContent, ok =>
            {
                Debug.LogError("Bad word :" + displayNameLabel.text.ToUpper());
                inputControl.value = string.Empty;
            }, false, false);    
        }
        
    }
    void ChangeDisplayNameResponeCallBack(ChangeUserDetailsResponse res)
    {
        BusyPanel.Unblock();
        StaticValues._displayName = displayNameLabel.text;
        GameGui.instance.PushPanel("HomeUIState");
    }

    void ErrorChangeDisplayNameResponeCallBack(ChangeUserDetailsResponse res)
    {
        BusyPanel.Unblock();
        var content = Language.Get("alert_a_fail_name", "UIStrings");
        AlertPanel.Show(content, ok =>
        {
            
        }, false, false);
    }

    public bool checkBadword()
    {
        var textToCheck = displayNameLabel.text;
        // Both ASCII and full-width spaces are removed before checking.
        textToCheck = textToCheck.Replace(" ", string.Empty);
        textToCheck = textToCheck.Replace("\u3000", string.Empty);
        
        // A match in the whitelist returns false at once, letting the name through even if a
        // blacklist would also match.
        if (!string.IsNullOrEmpty(textToCheck))
        {           
            List<string> result = BWFManager.GetAll(textToCheck, ManagerMask.BadWord, new string[] {"english_whilelist"});
            if (result.Count > 0)
            {
                return false;
            }
        }
        if (!string.IsNullOrEmpty(textToCheck))
        {
            List<string> result = BWFManager.GetAll(textToCheck, ManagerMask.BadWord, new string[] { "english_blacklist" , "japanese_blacklist" });
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }
        // A name that is empty after removing spaces reaches here and counts as bad, so
        // sendDisplayName shows the error alert.
        return true;
    }
}
