/*
 * One row in the presents list. Start fills the labels and sprite from present, which must be
 * assigned first; the date comes from the Unix timestamp as month/day hour:minute. AcceptPresent
 * blocks input and sends ACCEPT_PRESENT with the present's id, type and quantity. On success the
 * quantity is added to Lua or Gems_Present, the shared present count drops, the row is destroyed
 * and the grid is re-enabled; when the count reaches zero the presents panel shows its label. On
 * failure a retry alert resends the request or opens the title panel.
 */
using UnityEngine;
using GameSparks.Api;
using GameSparks.Core;
using System;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class PresentUI : MonoBehaviour {

    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel typeLabel;
    [SerializeField] private UILabel messageLabel;
    [SerializeField] private UILabel quantityLabel;
    [SerializeField] private UILabel timestampLabel;
    [SerializeField] private GameObject disableButton;
    [SerializeField] private GameObject gem_icon;
    [SerializeField] private GameObject lua_icon;

    UISprite uiSprite;

    void Start()
    {
        DateTime datetime = IPAItemUI.ConvertFromUnixTimestamp(present.timestamp);
        string convertedDateTime = datetime.ToString("MM/dd HH:mm");

        uiSprite = GetComponent<UISprite>();

        if (present.itemType == "Sky Gem")
        {
            typeLabel.text = Language.Get("txt_item_iap_skygem", "UIStrings");
        }
        else
        {
            // Any other item type is used as the localisation key itself.
            typeLabel.text = Language.Get(present.itemType, "UIStrings");
        }
        messageLabel.text = Language.Get("txt_presents_loginbonus", "UIStrings");
        // The quantity is appended after a space, so a gem present of 5 reads as the gem label
        // followed by " 5".
        typeLabel.text = typeLabel.text + " " + present.quantity.ToString();
        timestampLabel.text = convertedDateTime;

        // Matching uses Contains, so any type containing Gem gets the stone sprite; a type with
        // neither substring keeps the sprite's current name.
        if (present.itemType.Contains("Gem"))
        {
            uiSprite.spriteName = "present_stone";
        }
        else if (present.itemType.Contains("Lua"))
        {
            uiSprite.spriteName = "present_ruwa";
        }      

    }

    private Present _present;

    public Present present
    {
        get { return _present; }
        set
        {
            _present = value;                     
        }
    }

    public void resetGrid()
    {
        transform.parent.GetComponent<UIGrid>().enabled = true;
        Debug.Log("Enabling Grid");
    }

	void Update () {
	}

    public void AcceptPresent()
    {
        BusyPanel.Block();

        string eventKey = "ACCEPT_PRESENT";
        string require  = "SC_REQ_DATA";

        GSRequestData data = new GSRequestData();
        data.Add("presentID", present.id);
        data.Add("itemType", present.itemType);
        data.Add("quantity", present.quantity);

        GameClient.SendEventRequest(eventKey,
                                    require,
                                    data,
                                    AcceptPresentResponeCallBack,
                                    ErrorAcceptPresentResponeCallBack,
                                    true);
    }

    void AcceptPresentResponeCallBack(LogEventResponse res){

        // Only the exact types Lua and Sky Gem change a balance; any other type still counts as
        // accepted and removes the row.
        if (present.itemType == "Lua")
        {
            Game.Lua += present.quantity;
        }
        else if (present.itemType == "Sky Gem")
        {
            Game.Gems_Present += present.quantity;
        }
        PlayerData.numberOfPresent--;
        // Destroy takes effect at the end of the frame, so transform.parent is still reachable
        // further down.
        Destroy(gameObject);

        if (PlayerData.numberOfPresent == 0)
        {
            GameObject presentsPanel = GameObject.Find("PresentsUIState");
            presentsPanel.GetComponent<PresentsUIState>().setLabelEnable();
        }

        BusyPanel.Unblock();

        transform.parent.GetComponent<UIGrid>().enabled = true;
    }

    void ErrorAcceptPresentResponeCallBack(LogEventResponse res){

        // Input is unblocked before the retry alert; retrying calls AcceptPresent, which blocks it
        // again.
        BusyPanel.Unblock();

        string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(alert, delegate(bool ok)
        {
            if (ok)
            {
                AcceptPresent();
            }
            else
            {
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);
        
    }
}
