/*
 * Runs the in-app purchase panel. When shown, it changes the background music based on the
 * previous panel, lays out the title band for JA or EN, and sends a GET_IAP_DETAILS event. Each
 * entry of the reply's ipas list becomes an item row in the scroll view. The Loading object turns
 * on whenever the component is enabled or disabled, and DoneLoading turns it off on both reply and
 * error. Refresh clears the rows and reruns the show sequence. The static fields give other code
 * the panel and the last fetched items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameSparks;
using GameSparks.Api.Requests;
using GameSparks.Core;
using GameSparks.Api.Messages;

public class IAPUIState : AnimatedPanel
{
    [SerializeField]
    private IPAItemUI itemPrefab;
    [SerializeField]
    private UIScrollView scrollView;
    [SerializeField]
    private UILabel luaLabel;
    [SerializeField]
    private UILabel gemLabel;
    [SerializeField]
    private GameObject nameBG1;
    [SerializeField]
    private UISprite nameBG2;
    [SerializeField]
    private GameObject nameBG3;
    
    public static IAPUIState instance;
    /// <summary>
    /// Holds the items from the most recent successful reply, already filtered when isOnlyShowGem
    /// is set.
    /// </summary>
    public static IAPItem[] _allIPAItem = null;
    [SerializeField]
    private UILabel gemTotalLabel;
    public static bool isOnlyShowGem=false;
    [SerializeField]GameObject Loading;

    protected override void PanelWillShow()
    {
		// Coming from HomeUIState restarts the music with NormalEnd; any other previous panel
		// clears continuePlayBackground, which HowToPlayUIState sets when it pops, before calling
		// PauseBackgroundSound(false).
		if(GameGui.instance.lastPanel!=null && GameGui.instance.lastPanel.name =="HomeUIState"){
			SoundManager.Instance.BackgroundSoundSource.Stop();
			SoundManager.Instance.PlayBackgroundSound("NormalEnd");
		}else{
			SoundManager.Instance.continuePlayBackground=false;
			SoundManager.Instance.PauseBackgroundSound(false);
		}

        // Each side piece sits 20 units past half the middle width: JA uses 200 wide with sides at
        // ±120, and EN uses 600 wide with sides at ±320. Other locales keep the current layout.
        if (Language.locale == "JA")
        {
            nameBG1.transform.localPosition = new Vector3(-120f, 0f, 0f);
            nameBG2.SetDimensions(200, 86);
            nameBG3.transform.localPosition = new Vector3(120f, 0f, 0f);
        }
        else if (Language.locale == "EN")
        {
            nameBG1.transform.localPosition = new Vector3(-320f, 0f, 0f);
            nameBG2.SetDimensions(600, 86);
            nameBG3.transform.localPosition = new Vector3(320f, 0f, 0f);
        }
        string eventKey = "GET_IAP_DETAILS";
        GameClient.SendEventRequest(eventKey,
            response =>
            {
                var list = response.ScriptData.GetObjectList("ipas").ToArray();
                IAPMetadata[] ipaMetadatas = LoadIPAMetadatas(list);
                _allIPAItem = ipaMetadatas.Select(m => new IAPItem(m)).ToArray();
                if (isOnlyShowGem)
                {
                    // Replaces the full list with only the "Sky Gem" entries, so the static field
                    // also holds the filtered set.
                    _allIPAItem = ipaMetadatas.Select(m => new IAPItem(m)).Where(u => u.itemType == "Sky Gem").ToArray();
                }

                // This list holds the items that are shown: every item whose
                // type is not "Lua".
                List<IAPItem> shownItems = new List<IAPItem>();
                for (int i = 0; i < _allIPAItem.Length; i++)
                {
                    if (_allIPAItem[i].itemType != "Lua")
                    {
                        shownItems.Add(_allIPAItem[i]);
                    }
                }

                for (int i = 0; i < shownItems.Count; i++)
                {
                    IPAItemUI item = GameObject.Instantiate(itemPrefab);
                    item.iapItem = shownItems[i];
                    item.transform.parent = scrollView.gameObject.transform;
                    item.transform.localScale = Vector3.one;
                    // Rows are spaced 300 apart from -350, so rows 0, 1 and 2 land at -350, -50
                    // and 250 in the scroll view's local space.
                    item.transform.localPosition = new Vector3(i * 300 - 350, 0f, 0f);
                }

                DoneLoading();

            },
            errorResponse =>
            {
                DoneLoading();
                // OK retries through Refresh, which clears any rows and resends the request;
                // cancel pushes TitleUIState.
                AlertPanel.Show(Language.Get("alert_a_fail_transmission", "UIStrings"), delegate(bool _ok)
                {
                    if (_ok)
                    {
                        Refresh();
                    }
                    else
                    {
                        GameGui.instance.PushPanel("TitleUIState");
                    }
                }, true, true);
            },
            false
        );

        // These run right after the request is sent, so the labels show the current Game values,
        // not anything from the reply.
        UpdateValueText();
        UpdateTotalLabel();
    }

    public void UpdateTotalLabel()
    {
        var formatString = Language.Get("txt_iap_total_gem",  "UIStrings");
        var gemTotal = Game.Gems + Game.Gems_Present;
        // The format string receives the combined total, then Gems, then Gems_Present, in that
        // order.
        gemTotalLabel.text = String.Format(formatString, gemTotal.ToString(String.Empty), Game.Gems, Game.Gems_Present);
    }

    public void UpdateValueText()
	{

		// "00000" pads to five digits, so 42 shows as "00042"; values above 99999 show all of
		// their digits.
		luaLabel.text = Game.Lua.ToString("00000");                
        int total_gem = Game.Gems + Game.Gems_Present;
		gemLabel.text = total_gem.ToString("00000");

	}

    private static IAPMetadata[] LoadIPAMetadatas(IList<object> list)
    {
        // Cast throws InvalidCastException if any ipas entry is not an IDictionary<string,
        // object>.
        var ipaDictionaryList = list.Cast<IDictionary<string, object>>();
        return ipaDictionaryList.Select(dict => new IAPMetadata(dict)).ToArray();
    }

    public void PopSelf()
	{
		GameGui.instance.PopPanel("IAPUIState");
	}

    protected override void PanelWillHide()
    {
        // Every object tagged StageUI is destroyed when this panel hides.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("StageUI");
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                GameObject.Destroy(objs[i]);
            }
        }
    }
    public void PushTermUIState()
    {
        // When offline, it releases the busy block and shows the transmission alert. OK calls this
        // method again, so the check repeats until the user cancels, which pushes TitleUIState.
        if (GSConnectionTests.instance.isNet)
        {
            Application.OpenURL("http://apps.example/game/sp/agreement/index.html");
        }
        else
        {
            BusyPanel.Unblock();
            String _detail = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(_detail, delegate(bool _ok)
               {
                   if (_ok)
                   {
                       PushTermUIState();
                   }
                   else
                   {
                       GameGui.instance.PushPanel("TitleUIState");
                   }
               }, true, true);
        }
    }

    public void PushLaw()
    {

        // Uses the same offline retry pattern as PushTermUIState.
        if (GSConnectionTests.instance.isNet)
        {
            Application.OpenURL("http://apps.example/game/sp/transaction/index.html");
        }
        else
        {
            BusyPanel.Unblock();
            String _detail = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(_detail, delegate(bool _ok)
               {
                   if (_ok)
                   {
                       PushLaw();
                   }
                   else
                   {
                       GameGui.instance.PushPanel("TitleUIState");
                   }
               }, true, true);
        }
    }

    void Start()
    {
        // instance stays null until Start runs.
        instance = this;
    }

    public void DoneLoading()
    {
        Loading.SetActive(false);
    }
    void OnEnable()
    {
        // Enabling and disabling both turn the indicator on, so each showing starts with it
        // visible until DoneLoading runs.
        Loading.SetActive(true);
    }
    void OnDisable()
    {
        Loading.SetActive(true);        
    }
    public void Refresh()
    {
        // Refreshing repeats the whole show sequence, including the music handling and the server
        // request; the rows shown so far are removed first.
        foreach (IPAItemUI row in scrollView.GetComponentsInChildren<IPAItemUI>())
            GameObject.Destroy(row.gameObject);
        PanelWillShow();
    }
}
