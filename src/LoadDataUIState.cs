/*
 * Restores an account onto this device from a typed user name and password. Login first checks the
 * shared connection flag; when offline it shows a retry alert that calls Login again, or on cancel
 * opens the title panel. When online, DoLogin authenticates and stores the typed credentials.
 * getTransferCode then sends the password to get a transfer code, and sendTransferCode submits
 * that code. Each request starts only from the previous one's success callback, so the three steps
 * always run in this order.
 */
using UnityEngine;
using GameSparks.Api;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class LoadDataUIState : AnimatedPanel {
    [SerializeField] UILabel userNameLabel;
    [SerializeField] UILabel passwordLabel;

    public bool login = false;

    public void Login()
    {
        if (GSConnectionTests.instance.isNet)
        {
            GSConnectionTests.instance.canWipe = false;
            DoLogin();
        }

        if (!GSConnectionTests.instance.isNet)
        {
            string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(alert, delegate(bool _ok)
            {
                if (_ok)
                {
                    Login();
                }
                else
                {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    public void DoLogin()
    {
        // Both callbacks run only after the server answers, so nothing is stored in Game until
        // authentication succeeds.
        GameClient.RequestAuthentication(userNameLabel.text, passwordLabel.text, delegate(AuthenticationResponse response)
        {
            Game.UserName = userNameLabel.text;
            Game.Password = passwordLabel.text;
            getTransferCode();
        }, delegate(AuthenticationResponse errorResponse)
        {
            string alert = Language.Get("alert_s_fail_transfer_data", "UIStrings");
            AlertPanel.Show(alert, delegate(bool ok)
            {
            }, false, false);
        });
    }

    public void PopSelf()
    {
        GameGui.instance.PopPanel("LoadDataUIState");
    }

    void getTransferCode()
    {
        string eventKey = "GENERATE_TRANSFERCODE";
        string require = "SC_REQ_DATA";

        GSRequestData data = new GSRequestData();
        // The password is read from the label again here, so the value sent is whatever the field
        // holds when authentication succeeds.
        data.Add("Password", passwordLabel.text);

        GameClient.SendEventRequest(eventKey, require, data, delegate(LogEventResponse response)
        {
            // The code comes back in the event's script data under SC_TRANSFER_CODE and is passed
            // straight on as the DEVICE_TRANSFER payload.
            string transferCode = response.ScriptData.GetString("SC_TRANSFER_CODE");
            sendTransferCode(transferCode);
        }, delegate(LogEventResponse errResponse)
        {
            
        }, true);
    }

    void sendTransferCode(string transferCode)
    {
        string eventKey = "DEVICE_TRANSFER";
        string require = "SC_REQ_DATA";

        GSRequestData data = new GSRequestData();
        data.Add("SC_TRANSFER_CODE", transferCode);

        GameClient.SendEventRequest(eventKey, require, data, delegate(LogEventResponse response)
       {
           Debug.LogError("NEW USER NAME: " + response.ScriptData.GetString("UserName"));
           // The user name and password returned by DEVICE_TRANSFER replace the typed ones stored
           // in the success callback above.
           Game.UserName = response.ScriptData.GetString("UserName");
           Game.Password = response.ScriptData.GetString("Password");
       }, delegate(LogEventResponse errResponse)
       {
          
       }, true);
    }
}
