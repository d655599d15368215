/*
 * Runs the continue prompt shown mid-game, offering either a video ad or gems to keep playing.
 * Showing the panel decides whether the ad button is visible, shows the gem total and freezes time
 * after 0.1 seconds, so the button handlers first set timeScale back to 1. Without a network
 * connection, the ad, gem and purchase paths offer a retry that calls itself again or return to
 * the title panel. A gem purchase sends a BUY_CONTINUE event, whose reply either deducts gems and
 * resumes play or offers the gem shop.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;

using GameSparks.Api.Responses;

public class ContinuteUIState : AnimatedPanel
{
    [SerializeField]
    private UIGrid buttonGrid;
    [SerializeField]
    private UIButton ads;
    [SerializeField]
    private UIButton gem;
    [SerializeField]
    private UIButton cancelButton;

    [SerializeField]
    private UILabel gemLabel;

    public UnityEngine.UI.Text DebugText;

    void Start()
    {
        
    }
    protected override void PanelWillShow()
    {
        
        EnableDisableAdBtn();

        UpdateTextValue();
        StartCoroutine(DelayThenFreeze(0.1f));
    }

    public void WatchAd()
    {
        if (GSConnectionTests.instance.isNet)
        {
            RestoreTime();
            var content = Language.Get("alert_q_continue_ad", "UIStrings");
            AlertPanel.Show(content, ok =>
            {
                if (ok)
                {
                    // Popping first removes the frozen prompt before the ad starts playing.
                    GameGui.instance.PopPanel("ContinuteUIState");
                    PerformButtonPressLogic();
                }
            }, true, true);
        }
        else
        {
            RestoreTime();
            var content = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(content, _ok =>
            {
                if (_ok)
                {
                    // Retrying calls WatchAd again, which re-checks the connection.
                    WatchAd();
                }
                else
                {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);

        }
    }

    public void UseGem()
    {
        var content = Language.Get("alert_q_continue_gem", "UIStrings");
        RestoreTime();
        if (GSConnectionTests.instance.isNet)
        {
            
            AlertPanel.Show(content, ok =>
            {
                if (ok)
                {
                    BuyContinue();
                }

            }, true, true);
        }
        else
        {
            var content2 = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(content2, _ok =>
            {
                if (_ok)
                {
                    UseGem();
                }
                else
                {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    public void UpdateTextValue()
    {
        // The label shows both gem pools combined, matching the pool BuyContinueResponeCallBack
        // draws from.
        gemLabel.text = (Game.Gems_Present + Game.Gems).ToString();
    }

    public void Cancel()
    {
        RestoreTime();
         GamePlayUIState.instance.ShowClear();
    }

    void BuyContinue()
    {
        RestoreTime();
        if (GSConnectionTests.instance.isNet)
        {
            BusyPanel.Block();
            string _eventKey = "BUY_CONTINUE";

            // When at least one Gems_Present gem exists, one is sent with a separate TRANSFER_GEMS
            // event whose reply is only logged; BUY_CONTINUE goes out without waiting for it.
            if (Game.Gems_Present >= 1)
            {
                transfer_gems(1);
            }

            GameClient.SendEventRequest(_eventKey, BuyContinueResponeCallBack, BuyContinueEndResponeCallBack, true);
        }
        else
        {
            var content = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(content, _ok =>
            {
                if (_ok)
                {
                    BuyContinue();
                }
                else
                {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    void BuyContinueResponeCallBack(LogEventResponse res)
    {
        BusyPanel.Unblock();

        // Any result other than "Ok" leads to the gem purchase prompt.
        string _res = res.ScriptData.GetString("result");
        if (_res == "Ok")
        {
            int cost = (int)res.ScriptData.GetInt("value");
            // Cost is taken from Gems_Present first; when that isn't enough but the combined pools
            // are, both pay and Gems_Present becomes zero.
            if (cost <= (Game.Gems_Present))
            {
                Game.Gems_Present = Game.Gems_Present - cost;
            }
            else if (cost <= (Game.Gems_Present + Game.Gems))
            {
                // Example: Gems_Present 1, Gems 5 and cost 3 give shortfall 2, Gems becomes 6 then
                // 3, and Gems_Present 0.
                int shortfall = cost - Game.Gems_Present;
                Game.Gems = Game.Gems + (cost - shortfall);
                Game.Gems = Game.Gems - cost;
                Game.Gems_Present = 0;
            }
            RestoreTime();
            GameGui.instance.PopPanel("ContinuteUIState");
            GamePlayUIState.instance.Continue();
            
        }
        else
        {
            var content = Language.Get("alert_q_purchase_gem", "UIStrings");
            AlertPanel.Show(content, ok =>
            {
                if (ok)
                {
                    // Sets IAPUIState to its gem-only mode before pushing it.
                    IAPUIState.isOnlyShowGem = true;
                    RestoreTime();
                    GameGui.instance.PushPanel("IAPUIState");
                }
            }, true, true);

        }
    }

    /// <summary>
    /// Called on request failure; it unblocks and offers the same retry-or-title choice as the
    /// offline path.
    /// </summary>
    void BuyContinueEndResponeCallBack(LogEventResponse res)
    {
        BusyPanel.Unblock();

        var content = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(content, _ok =>
        {
            if (_ok)
            {
                BuyContinue();
            }
            else
            {
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);
    }

    public void PerformButtonPressLogic()
    {
        AdColonyHandler.instance.gamePlay = true;
        AdColonyHandler.instance.PlayAd();
    }

    public void updateButtonState(bool availability)
    {   
            ads.isEnabled = availability;       
    }

    void onFinishVideoAds(bool isShowVideo) {
        // The view time is stored as local-culture text and read back in EnableDisableAdBtn with
        // Convert.ToDateTime.
        Game.LastViewAdsContinue = System.DateTime.Now.ToString();
        GamePlayUIState.instance.pause();
    }

    public void ContinueAfterVideo() {
        GamePlayUIState.instance.Continue();
    }

    void transfer_gems(int amount) {
        new GameSparks.Api.Requests.LogEventRequest()
           .SetEventKey("TRANSFER_GEMS")
           .SetEventAttribute("amount", amount)
           .Send((response) => {
               GSData data = response.ScriptData;
               Debug.Log("Gems Transfer Response" + response.ScriptData);
           });
    }

    /// <summary>
    /// The continue and ad flows need time running again after DelayThenFreeze stopped it.
    /// </summary>
    private void RestoreTime() {
        Time.timeScale = 1;
    }

    public IEnumerator DelayThenFreeze(float timeToWait)
    {
        yield return new WaitForSeconds(timeToWait);
        Time.timeScale = 0;
    }

    public void EnableDisableAdBtn()
    {
        // The button starts hidden and is shown only when an ad is available and any recorded
        // cool-down has passed.
        ads.gameObject.SetActive(false);
        if (!string.IsNullOrEmpty(Game.LastViewAdsContinue))
        {
            string dateString = Game.LastViewAdsContinue;
            DateTime oDate = Convert.ToDateTime(dateString);

            TimeSpan difference = DateTime.Now - oDate;
            float totalminute = (float)difference.TotalMinutes;

            // Example: a last view 10 minutes ago with TimeBetweenAds 15 keeps it hidden; at 15
            // minutes or more it shows if an ad is ready.
            if (totalminute >= AdColonyHandler.instance.TimeBetweenAds)
            {
                if (AdColonyHandler.instance.IsAdAvailable)
                {
                    ads.gameObject.SetActive(true);
                }
            }
            else
            {
                ads.gameObject.SetActive(false);
            }
        }
        else
        {
            if (AdColonyHandler.instance.IsAdAvailable)
            {
                ads.gameObject.SetActive(true);
            }
        }

        // Regardless of the checks above, the button stays hidden when lastPanel has this panel's
        // name.
        if (GameGui.instance.lastPanel.name == "ContinuteUIState")
        {
            ads.gameObject.SetActive(false);
        }
    }
}
