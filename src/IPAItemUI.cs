/*
 * Drives one entry in the in-game shop. Start fills the entry's name, price and amount labels and
 * picks its picture from the item's short code and type. It also disables the button while a
 * matching boost is running or while stamina cannot be restored. BuyIPAItem asks for confirmation
 * and then takes one of three paths: a stamina refill through the TRANSFER_GEMS and
 * REFRESH_STAMINA server events, an hour boost bought with virtual currency through
 * BuyVirtualGoodsRequest, or a Sky Gem pack bought through the store plugin. Start also runs
 * iapPause, which initialises the store plugin, waits five seconds and then, through TestIAP,
 * CheckIAPAward and checkData, replays any Android purchase of this item that the server reports
 * as unawarded. BusyPanel.Block and Unblock bracket each network round trip, and the button's
 * enabled flag is shared by Start, the reply handlers, Update and the boost listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

using GameSparks;
using GameSparks.Core;

/// <summary>
/// Expects a UIButton on the same GameObject, because Start fetches it with GetComponent and every
/// later enable or disable goes through that reference.
/// </summary>
public class IPAItemUI : MonoBehaviour
{
    #region staff
    /// <summary>
    /// Set by checkData from the server's "awarded" field; it starts true until a check has
    /// replied.
    /// </summary>
    bool awarded = true;
    #endregion

    /// <summary>
    /// The three labels below and luaBonusLabel are filled once, in Start: the name comes from the
    /// short code, the price text from the locale, and the amount and bonus text from the item
    /// type.
    /// </summary>
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel valueLabel;
    [SerializeField]
    private UILabel luaLabel;
    [SerializeField]
    private UILabel luaBonusLabel;

    /// <summary>
    /// The item this entry shows. It must be assigned before Start runs, because Start, Update and
    /// every buy path read it without a null check.
    /// </summary>
    private IAPItem _iapItem;

    public IAPItem iapItem
    {
        get { return _iapItem; }
        set {
            _iapItem = value;
        }
    }

    /// <summary>
    /// The entry's single picture slot; Start puts one of the Texture fields below into it, chosen
    /// by short code.
    /// </summary>
    [SerializeField]
    private UITexture texture;
    [SerializeField]
    private Texture boost2xDameTexture;
    [SerializeField]
    private Texture boost2xHealthTexture;
    [SerializeField]
    private Texture boost2xLuaTexture;
    [SerializeField]
    private Texture gemBoxTexture;
    [SerializeField]
    private Texture gemSackTexture;
    [SerializeField]
    private Texture gemChestTexture;
    [SerializeField]
    private Texture gemBagTexture;
    [SerializeField]
    private Texture gemPouchTexture;
    [SerializeField]
    private Texture restoreStaminaTexture;
    /// <summary>
    /// Its isEnabled flag is the shared on/off state that Start, the purchase callbacks, Update,
    /// onDeactive and stamTimer all write.
    /// </summary>
    private UIButton button;
    /// <summary>
    /// Latches once Update has scheduled stamTimer, so the re-enable coroutine starts at most once;
    /// it is false only from Start until then.
    /// </summary>
    private bool enabledButton;
    private GameObject backButton;

    /// <summary>
    /// Position in IAP.androidPurchasedItems of the purchase TestIAP matched to this item; RetryIAP
    /// reads its order fields from that entry.
    /// </summary>
    private int IAPindex;
    private string thisIs;

    /// <summary>
    /// Delegate handed to a running boost's OnValueChanged. Start adds onDeactive to it, so any
    /// change to that boost re-enables the button, and OnDestroy removes it from all three boosts.
    /// </summary>
    public UnityEngine.Events.UnityAction onBoostTimeDeactive;

    void Start()
    {
        // The store initialisation and the pending-purchase check run as a coroutine, so the label
        // setup below finishes in this frame.
        StartCoroutine(iapPause());
        backButton = GameObject.Find("BackButton");

        // Wired before the boost checks below, so the listener they register already calls
        // onDeactive.
        onBoostTimeDeactive += onDeactive;
        button = GetComponent<UIButton>();
        enabledButton = false;

        // Price text. For a non-EN locale, Hour and Stamina items show the price in fixed
        // counter-style wording, and every other type shows a yen sign before the price. EN shows
        // the price followed by priceType; for example, price 100 with priceType "Gems" gives ":
        // 100 Gems" after the localized prefix.
        if (Language.locale != "EN")
        {
         
            if (iapItem.itemType == "Hour")
            {
                valueLabel.text = Language.Get("txt_item_iap_price", "UIStrings") + ": 天空石" + iapItem.price + "個";
                luaBonusLabel.text = string.Empty;
            }
            else if (iapItem.itemType == "Stamina")
            {
                valueLabel.text = Language.Get("txt_item_iap_price", "UIStrings") + ": 天空石" + iapItem.price + "個";
            }
            else {
                valueLabel.text = Language.Get("txt_item_iap_price", "UIStrings") + ": ￥" + iapItem.price;
            }
        }
        else
        {
            valueLabel.text = Language.Get("txt_item_iap_price", "UIStrings") + ": " + iapItem.price + " " + iapItem.priceType;
        }

        // Amount text by item type. Hour shows the hour count, moves the label down and hides the
        // bonus label. Sky Gem adds a "+ bonus" line, and Stamina shows nothing. Any other type
        // uses its itemType string itself as the localization key.
        if (iapItem.itemType == "Hour")
        {
            luaLabel.text = iapItem.quantity.ToString() + " " + Language.Get("txt_item_iap_hour_label", "UIStrings");
            Vector3 pos = new Vector3(0, -150, 0);
            luaLabel.transform.localPosition = pos;
            luaBonusLabel.enabled = false;
        }
        else if (iapItem.itemType == "Sky Gem")
        {
            luaLabel.text = iapItem.quantity.ToString() + " " + Language.Get("txt_item_iap_skygem", "UIStrings");
            luaBonusLabel.text = "+ " + iapItem.bonus.ToString() + " " +  Language.Get("txt_bonus_text", "UIStrings");
        }
        else if (iapItem.itemType == "Stamina")
        {
            luaLabel.text = string.Empty;
            luaBonusLabel.text = string.Empty;
        }
        else
        {
            luaLabel.text = iapItem.quantity.ToString() + " " + Language.Get(iapItem.itemType, "UIStrings");
        }

        // Picture and name by short code. For the three boosts, a boost that is already running
        // disables the button and subscribes the listener to that boost's OnValueChanged, so the
        // button comes back when the boost's value changes.
        if (iapItem.short_code == "BOOST_2xHEALTH")
        {
            if (BoostTime.Get("Boost2xHealth").isEnable)
            {
                button.isEnabled = false;
                BoostTime.Get("Boost2xHealth").OnValueChanged.AddListener(onBoostTimeDeactive);
            }
            texture.mainTexture = boost2xHealthTexture;
            nameLabel.text = Language.Get("txt_item_healthdouble_label", "UIStrings");
        }
        else if (iapItem.short_code == "BOOST_2xDAMAGE")
        {
            if (BoostTime.Get("Boost2xDamage").isEnable)
            {
                button.isEnabled = false;
                BoostTime.Get("Boost2xDamage").OnValueChanged.AddListener(onBoostTimeDeactive);
            }
            texture.mainTexture = boost2xDameTexture;
            nameLabel.text = Language.Get("txt_item_attackdouble_label", "UIStrings");
        }
        else if (iapItem.short_code == "BOOST_2xLUA")
        {
            if (BoostTime.Get("Boost2xLua").isEnable)
            {
                button.isEnabled = false;
                BoostTime.Get("Boost2xLua").OnValueChanged.AddListener(onBoostTimeDeactive);
            }
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text = Language.Get("txt_item_luadouble_label", "UIStrings");
        }
        else if (iapItem.short_code == "IAP_ITEM1")
        {
            // IAP_ITEM1 to IAP_ITEM4 reuse the 2xLua texture. The final else also falls back to
            // that texture, with the health-double name.
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text =  Language.Get("txt_item_iap_item1_label", "UIStrings");
        }
        else if (iapItem.short_code == "IAP_ITEM2")
        {
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text = Language.Get("txt_item_iap_item2_label", "UIStrings");
        }
        else if (iapItem.short_code == "IAP_ITEM3")
        {
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text = Language.Get("txt_item_iap_item3_label", "UIStrings");
        }
        else if (iapItem.short_code == "IAP_ITEM4")
        {
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text = Language.Get("txt_item_iap_item4_label", "UIStrings");
        }
        else if (iapItem.short_code == "GEM_SACK")
        {
            texture.mainTexture = gemSackTexture;
            nameLabel.text = Language.Get("txt_item_iap_gemsack_label", "UIStrings");
        }
        else if (iapItem.short_code == "GEM_POUCH")
        {
            texture.mainTexture = gemPouchTexture;
            nameLabel.text = Language.Get("txt_item_iap_gempouch_label", "UIStrings");
        }
        else if (iapItem.short_code == "GEM_BAG")
        {
            texture.mainTexture = gemBagTexture;
            nameLabel.text = Language.Get("txt_item_iap_gembag_label", "UIStrings");
        }
        else if (iapItem.short_code == "GEM_BOX")
        {
            texture.mainTexture = gemBoxTexture;
            nameLabel.text = Language.Get("txt_item_iap_gembox_label", "UIStrings");
        }
        else if (iapItem.short_code == "GEM_CHEST")
        {
            texture.mainTexture = gemChestTexture;
            nameLabel.text = Language.Get("txt_item_iap_gemchest_label", "UIStrings");
        }
        else if (iapItem.short_code == "RESTORE_STAMINA")
        {
           
            // Restore stamina is disabled when stamina is already at its maximum or when both gem
            // balances are below 1. Update re-enables it once both conditions clear.
            if (ResourceGenerator.Get("Stamina").Value == ResourceGenerator.Get("Stamina").MaxValue)
            {           
                button.isEnabled = false;
            }
            if (Game.Gems < 1 && Game.Gems_Present < 1)
            {
                button.isEnabled = false;
            }
            texture.mainTexture = restoreStaminaTexture;
            nameLabel.text = Language.Get("txt_item_restore_stamina_label", "UIStrings");
        }
        else
        {
            texture.mainTexture = boost2xLuaTexture;
            nameLabel.text = Language.Get("txt_item_healthdouble_label", "UIStrings");
        }

        

    }

    /// <summary>
    /// Removes the listener from all three boosts without checking, because Start keeps no record
    /// of which boost, if any, it subscribed to.
    /// </summary>
    void OnDestroy()
    {
        BoostTime.Get("Boost2xDamage").OnValueChanged.RemoveListener(onBoostTimeDeactive);
        BoostTime.Get("Boost2xHealth").OnValueChanged.RemoveListener(onBoostTimeDeactive);
        BoostTime.Get("Boost2xLua").OnValueChanged.RemoveListener(onBoostTimeDeactive);
    }
    /// <summary>
    /// Runs on every OnValueChanged of a subscribed boost, not only when it ends, and re-enables
    /// the button without looking at the boost's state.
    /// </summary>
    void onDeactive()
    {
        button.isEnabled = true;
    }
    /// <summary>
    /// Entry point for the buy button and for the retry prompts. It shows a two-line confirmation
    /// built from the item's localized description and, on OK, branches by short code and then by
    /// item type.
    /// </summary>
    public void BuyIPAItem()
    {
        
        string title = Language.Get("alert_q_iapitem_buy", "UIStrings");
        // getDescription returns an empty key for a short code it does not know, and that empty
        // key is still passed to Language.Get.
        string desc = Language.Get(getDescription(iapItem.short_code), "UIStrings");

        // The description text must contain a '\n'. The first line goes to the alert's first text
        // and the second line to its second; with no newline, descs[1] throws
        // IndexOutOfRangeException.
        var descs = desc.Split(new[] { '\n' });
        string Desc1 = descs[0];
        string Desc2 = descs[1];

      
        AlertPanel.Show(Desc1, Desc2, (bool ok) =>
        {
            if (ok)
            {
                if (iapItem.short_code == "RESTORE_STAMINA")
                {
                    // When the connection test reports no network, nothing is sent;
                    // StaminaBuyTimer fakes a timeout and offers a retry instead.
                    if (GSConnectionTests.instance.isNet == true)
                    {
                        // Gems are moved out of Gems_Present first. If the present balance covers
                        // the price, the full price is sent; for example, price 3 with 5 present
                        // sends 3. Otherwise, if present plus Gems covers it, the whole present
                        // balance is sent; for example, price 3 with 2 present and 4 other sends
                        // 2. If neither covers the price, nothing is transferred, but
                        // RefreshStamina still runs.
                        BusyPanel.Block();
                        //dont let the user use non present gems to buy this
                        if (iapItem.price <= Game.Gems_Present)
                        {
                            //proceed but only with present gems
                            transfer_gems(iapItem.price);
                            
                        }
                        else if (iapItem.price <= (Game.Gems_Present + Game.Gems))
                        {
                            transfer_gems(Game.Gems_Present);
                        }
                        // REFRESH_STAMINA is sent straight after the transfer request, without
                        // waiting for its reply. The busy block is lifted in RefreshStamina's
                        // callbacks.
                        RefreshStamina();
                        button.isEnabled = false;
                        

                    }
                    else
                    {
                        BusyPanel.Block();
                        // The busy block stays up for two seconds until StaminaBuyTimer lifts it.
                        StartCoroutine(StaminaBuyTimer());
                    }
                    
                }
                else
                {
                   if (iapItem.itemType == "Hour")
                    {
                        // Same Gems_Present-first transfer split as the stamina path. The busy
                        // block stays up until ConsumeIPAItem or an error branch below lifts it.
                        BusyPanel.Block();
                        //dont let the user use non present gems to buy this
                        if (iapItem.price <= Game.Gems_Present && iapItem.itemType == "Hour")
                        {
                            //proceed but only with present gems
                            transfer_gems(iapItem.price);
                        }
                        else if (iapItem.price <= (Game.Gems_Present + Game.Gems) && iapItem.itemType == "Hour")
                        {
                            transfer_gems(Game.Gems_Present);
                        }

                        Debug.Log("Buying Virtual Goods...");
                        // Buys one unit of the good on the server with currency type 2. On
                        // success, ConsumeIPAItem consumes it and applies the boost time returned
                        // in its reply.
                        new GameSparks.Api.Requests.BuyVirtualGoodsRequest()
                         .SetCurrencyType(2)
                         .SetQuantity(1)
                         .SetShortCode(iapItem.short_code)
                         .Send((response) => {
                             if (!response.HasErrors)
                             {
                                 Debug.Log("Virtual Goods Bought Successfully...");
                                 Debug.Log("IAP ITEM PRICE: " + iapItem.price);
                                 ConsumeIPAItem();
                             }
                             else
                             {
                                 Debug.Log("Error Buying Virtual Goods...");
                                 // Errors are told apart by searching the error JSON text.
                                 // INSUFFICIENT_FUNDS gets a plain notice. Anything else gets a
                                 // retry prompt, where OK reruns BuyIPAItem from its confirmation
                                 // and Cancel goes to TitleUIState.
                                 string message = response.Errors.JSON.ToString();
                                 if (message.Contains("INSUFFICIENT_FUNDS"))
                                 {
                                     BusyPanel.Unblock();

                                     string note = Language.Get("alert_a_insufficient_Gem", "UIStrings");
                                     AlertPanel.Show(note, (bool _ok) =>
                                     {


                                     }, false, false);
                                 }
                                 else
                                 {
                                     BusyPanel.Unblock();

                                     string note = Language.Get("alert_a_fail_transmission", "UIStrings");
                                     AlertPanel.Show(note, (bool _ok) =>
                                     {
                                         if (_ok)
                                         {
                                             BuyIPAItem();
                                         }
                                         else
                                         {
                                             GameGui.instance.PushPanel("TitleUIState");
                                         }

                                     }, true, true);
                                 }
                             }
                         });
                    }
                    else if (iapItem.itemType == "Sky Gem")
                    {
                        Debug.Log("Sky Gem");
						BusyPanel.Block();
                        // The store product id is the short code in lower case, for example
                        // GEM_POUCH becomes gem_pouch, matching the androidSkus lists used
                        // elsewhere.
                        string productId = iapItem.short_code.ToLower();

                        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
                       {
                           Debug.Log("purchasing product " + productId + " result: " + didSucceed);

                           if (didSucceed)
                           {
                               // ConsumeIPAItem credits the gems only after its reply arrives and
                               // the player closes its alert, so the label refreshes in this block
                               // run before that credit.
                               ConsumeIPAItem();
                               if (IAPUIState.instance != null)
                               {
									// When IAPUIState.instance is null, the block is not lifted
									// here; ConsumeIPAItem's reply handler lifts it instead.
									BusyPanel.Unblock();
                                   IAPUIState.instance.UpdateTotalLabel();
                                   IAPUIState.instance.UpdateValueText();
                                   GameObject go = GameObject.Find("IAPUIState");
                                   IAPUIState script = go.GetComponent<IAPUIState>();
                                   script.UpdateValueText();
                                   script.UpdateTotalLabel();
                               }

                               // Reports the purchase as an IAPPurchase event. orderId is the
                               // stored user name joined to the current UTC time's default string.
                               // The receipt fields are fixed text, and awarded is sent as "true".
                               string eventName = "IAPPurchase";
                               string ReqData = "SC_REQ_DATA";
                               GSRequestData data = new GSRequestData();
                               data.Add("orderId", PlayerPrefs.GetString("UserName") + DateTime.UtcNow);
                               data.Add("productId", iapItem.name);
                               data.Add("packageName", "success");
                               data.Add("purchaseState", "success");
                               data.Add("purchaseTime", DateTime.UtcNow);
                               data.Add("purchaseToken", "success");
                               data.Add("signature", "success");
                               data.Add("developerPayload", "success");
                               data.Add("userName", PlayerPrefs.GetString("UserName"));
                               data.Add("awarded", "true");

                               GameClient.SendEventRequest(eventName, ReqData, data, null, null);
                           }
                           else
                           {
                               // On a failed store purchase, only the block is lifted and the
                               // error logged; no alert is shown.
                               BusyPanel.Unblock();
                               Debug.Log("purchase error: " + error);
                           }
                       });

                    }
                }
            }

        }, true, true);
    }

    /// <summary>
    /// Asks the server to refill stamina. Both callbacks lift the busy block that BuyIPAItem
    /// raised.
    /// </summary>
    private void RefreshStamina()
    {
        //Execute  the LogEvent Request - send request to cloudCode via cal to server instane
        string eventName = "REFRESH_STAMINA";

        GameClient.SendEventRequest(eventName, RefreshStaminaResponeCallBack, ErrorRefreshStaminaResponeCallBack);
    }

    /// <summary>
    /// Reads "result" from the reply's script data. On "Ok", the returned stamina replaces
    /// Game.Stamina and a notice is shown; only when the player closes it is the price removed
    /// locally with Game.reduceGames and the panel refreshed. Any other result asks whether to buy
    /// gems: OK runs ConsumeIPAItem, and Cancel re-enables the button.
    /// </summary>
    void RefreshStaminaResponeCallBack(GameSparks.Api.Responses.LogEventResponse res)
    {
        string result = res.ScriptData.GetString("result");

        if (result == "Ok")
        {

            // GetInt returns a nullable value, so .Value throws InvalidOperationException when the
            // reply has no "stamina" entry.
            int stamina = (res.ScriptData.GetInt("stamina")).Value;
            Game.Stamina = stamina;


            string note = Language.Get("alert_a_iapitem_get", "UIStrings");
            BusyPanel.Unblock();

            // The notice's quantity placeholder gets the word " full " in place of a number; the
            // type, name and bonus placeholders are the item's own values.
            AlertPanel.Show(string.Format(note, " full ", iapItem.itemType, iapItem.name, iapItem.bonus), (bool ok) =>
            {
                button.isEnabled = false;

                Game.reduceGames(iapItem.price);

                GameObject go = GameObject.Find("IAPUIState");
                IAPUIState script = go.GetComponent<IAPUIState>();
                script.UpdateValueText();
                script.UpdateTotalLabel();

            }, false, false);

        }
        else
        {
            BusyPanel.Unblock();
            string title = Language.Get("alert_q_gem_buy", "UIStrings");

            AlertPanel.Show(title, (bool ok) =>
            {
                if (ok)
                {
                    ConsumeIPAItem();
                }
                else
                {
                    button.isEnabled = true;
                }
            }, true, true);

        }

    }

    /// <summary>
    /// OK retries only the refill request, not the gem transfer sent before it. Cancel goes back to
    /// TitleUIState.
    /// </summary>
    void ErrorRefreshStaminaResponeCallBack(GameSparks.Api.Responses.LogEventResponse res)
    {
        BusyPanel.Unblock();

        string note = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(note, (bool ok) =>
        {
            if (ok)
            {
                RefreshStamina();
            }
            else
            {
                GameGui.instance.PushPanel("TitleUIState");
            }

        }, true, true);
    }

    /// <summary>
    /// Same failure prompt as the others: OK restarts the whole purchase from BuyIPAItem's
    /// confirmation, and Cancel goes to TitleUIState.
    /// </summary>
    void ErrorBuyIPAItemResponeCallBack(GameSparks.Api.Responses.LogEventResponse res)
    {
        BusyPanel.Unblock();

        string note = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(note, (bool ok) =>
        {
            if (ok)
            {
                BuyIPAItem();
            }
            else
            {
                GameGui.instance.PushPanel("TitleUIState");
            }

        }, true, true);
    }

    /// <summary>
    /// Consumes one unit of the item on the server. Only after the player closes the result alert
    /// does it apply the reply's script data: "lua" for Lua items, "gem" for Sky Gem packs, or the
    /// boost's time for Hour items. The busy block is lifted as soon as the reply arrives, before
    /// the alert is closed.
    /// </summary>
    public void ConsumeIPAItem()
    {
        Debug.Log("Consuming Virtual Goods...");
        var request = new GameSparks.Api.Requests.ConsumeVirtualGoodRequest()
        .SetQuantity(1)
        .SetShortCode(iapItem.short_code);

        request.Send((response) => {
            if (!response.HasErrors)
            {
                Debug.Log("Virtual Goods Consumed Successfully...");

                string note = Language.Get("alert_a_iapitem_get", "UIStrings");

				// The localized note's placeholders are filled in order with quantity, item type,
				// name and bonus.
				AlertPanel.Show(string.Format(note, iapItem.quantity, iapItem.itemType, iapItem.name, iapItem.bonus), (bool ok) =>
                {
                    if (iapItem.itemType == "Lua")
                    {
                        int lua = (response.ScriptData.GetInt("lua")).Value;
                        Game.Lua += lua;
                    }
                    else if (iapItem.itemType == "Sky Gem")
                    {
                        // The reply's gem count is added to both Gems and Gems_IAP, and then the
                        // pack's bonus is moved from Gems to Gems_Present. For example, gem 110
                        // with bonus 10 adds 110 to each, then takes 10 from Gems and adds 10 to
                        // Gems_Present, leaving a net 100 in Gems.
                        int gems = (response.ScriptData.GetInt("gem")).Value;
                        Game.Gems += gems;
                        Game.Gems_IAP += gems;

                        // The server-side move is requested even when bonus is 0; the local move
                        // below happens only for a bonus of at least 1.
                        transfer_gems_back(iapItem.bonus);
                        Debug.Log("TransferB this many gems" + iapItem.bonus);

                        if (iapItem.bonus >= 1)
                        {
                            Game.Gems -= iapItem.bonus;
                            Game.Gems_Present += iapItem.bonus;
                        }

                        if (IAPUIState.instance != null)
                        {
                            IAPUIState.instance.UpdateTotalLabel();
                            IAPUIState.instance.UpdateValueText();
                        }
                    }
                    else if (iapItem.itemType == "Hour")
                    {
                        button.isEnabled = false;

                        if (iapItem.short_code == "BOOST_2xLUA")
                        {
                            // Each boost reads its time from its own script-data key, narrowed
                            // from double to float, into FullTime. reduceGames then takes the
                            // price off locally.
                            float time = (float)(response.ScriptData.GetDouble("boost2xLuaTime")).Value;
                            BoostTime.Get("Boost2xLua").FullTime = time;
                            Game.reduceGames(iapItem.price);
                        }
                        else if (iapItem.short_code == "BOOST_2xHEALTH")
                        {
                            float time = (float)(response.ScriptData.GetDouble("boost2xHealthTime")).Value;
                            BoostTime.Get("Boost2xHealth").FullTime = time;
                            Game.reduceGames(iapItem.price);
                        }
                        else if (iapItem.short_code == "BOOST_2xDAMAGE")
                        {
                            float time = (float)(response.ScriptData.GetDouble("boost2xDamageTime")).Value;
                            BoostTime.Get("Boost2xDamage").FullTime = time;
                            Game.reduceGames(iapItem.price);
                        }
                    }

                    // Here the lookup is null-checked, so a missing IAPUIState object just skips
                    // the refresh.
                    GameObject go = GameObject.Find("IAPUIState");
                    if (go != null)
                    {
                        IAPUIState script = go.GetComponent<IAPUIState>();
                        script.UpdateValueText();
                        script.UpdateTotalLabel();
                    }

                }, false, false);

				BusyPanel.Unblock();
            }
            else
            {
                Debug.Log("Error Consuming Virtual Goods...");
                BusyPanel.Unblock();
            }
        });
    }

    


    /// <summary>
    /// Converts seconds since the Unix epoch (UTC) into a UTC DateTime. For example, 86400 gives
    /// exactly one day after the epoch, and negative values give times before it.
    /// </summary>
    public static DateTime ConvertFromUnixTimestamp(double timestamp)
    {
        DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return origin.AddSeconds(timestamp);
    }

    /// <summary>
    /// Maps a short code to its description key. For most codes this is the name-label key without
    /// the "_label" suffix; an unmatched code returns an empty string.
    /// </summary>
    private string getDescription(string _shortCode)
    {
        string descriptionKey = string.Empty;

        if (_shortCode == "BOOST_2xDAMAGE")
        {
            descriptionKey = "txt_item_attackdouble";
        }
        else if (_shortCode == "BOOST_2xHEALTH")
        {
            descriptionKey = "txt_item_healthdouble";
        }
        else if (_shortCode == "BOOST_2xLUA")
        {
            descriptionKey = "txt_item_luadouble";
        }
        else if (_shortCode == "IAP_ITEM1")
        {
            descriptionKey = "txt_item_iap_item1";
        }
        else if (_shortCode == "IAP_ITEM2")
        {
            descriptionKey = "txt_item_iap_item2";
        }
        else if (_shortCode == "IAP_ITEM3")
        {
            descriptionKey = "txt_item_iap_item3";
        }
        else if (_shortCode == "IAP_ITEM4")
        {
            descriptionKey = "txt_item_iap_item4";
        }
        else if (_shortCode == "GEM_POUCH")
        {
            descriptionKey = "txt_item_iap_gempouch";
        }
        else if (_shortCode == "GEM_BAG")
        {
            descriptionKey = "txt_item_iap_gembag";
        }
        else if (_shortCode == "GEM_SACK")
        {
            descriptionKey = "txt_item_iap_gemsack";
        }
        else if (_shortCode == "GEM_BOX")
        {
            descriptionKey = "txt_item_iap_gembox";
        }
        else if (_shortCode == "GEM_CHEST")
        {
            descriptionKey = "txt_item_iap_gemchest";
        }
        else if (_shortCode == "RESTORE_STAMINA")
        {
            descriptionKey = "txt_item_iap_restore_stamina";
        }

        return descriptionKey;
    }

    /// <summary>
    /// Fires a TRANSFER_GEMS event with the amount and only logs the reply. Callers carry on at
    /// once without waiting for it.
    /// </summary>
    private void transfer_gems(int amount)
    {
       //Execute  the LogEvent Request - send request to cloudCode via cal to server instane
            string eventName = "TRANSFER_GEMS";
        new GameSparks.Api.Requests.LogEventRequest()
            .SetEventKey(eventName)
            .SetEventAttribute("amount", amount)
            .Send((response) =>
            {
                GSData scriptData = response.ScriptData;
                Debug.Log("Gems Transfer Response" + response.ScriptData);
            });
        
    }

    /// <summary>
    /// Fires a TRANSFER_GEMS_BACK event with the amount and only logs the reply. It is called after
    /// gem packs are credited, with the pack's bonus.
    /// </summary>
    private void transfer_gems_back(int amount)
    {
        //Execute  the LogEvent Request - send request to cloudCode via cal to server instane
        string eventName = "TRANSFER_GEMS_BACK";
        
        
        new GameSparks.Api.Requests.LogEventRequest()
        .SetEventKey(eventName)
        .SetEventAttribute("amount", amount)
        .Send((response) =>
        {
            GSData scriptData = response.ScriptData;
            Debug.Log("Gems Transfer Back Response" + response.ScriptData);
        });
        
    }


    /// <summary>
    /// Used when isNet is false. After two seconds it lifts the busy block and shows the
    /// transmission-failure prompt, where OK restarts BuyIPAItem and Cancel goes to TitleUIState.
    /// </summary>
    public IEnumerator StaminaBuyTimer()
    {
        yield return new WaitForSeconds(2);
        //time limit for request
        BusyPanel.Unblock();

        string note = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(note, (bool _ok) =>
        {
            if (_ok)
            {
                BuyIPAItem();
            }
            else
            {
                GameGui.instance.PushPanel("TitleUIState");
            }

        }, true, true);
    }



    /// <summary>
    /// Replays an Android purchase that the server reported as unawarded. It rebuilds the
    /// IAPPurchase receipt from the purchase at IAPindex and buys one unit of the good with
    /// currency type 2. On success, it consumes the product in the store and on the server and then
    /// sends the receipt with awarded "true". On failure, the store product is still consumed but
    /// no receipt is sent.
    /// </summary>
    private void RetryIAP()
    {
        string[] androidSkus = { "gem_pouch", "gem_bag", "gem_bag", "gem_box", "gem_chest" };
        string[] iosProductIds = { "GEM_POUCH", "GEM_BAG", "GEM_SACK", "GEM_BOX", "GEM_CHEST" };

        // The product-data reply is only logged; the receipt is built right away from whatever
        // androidPurchasedItems holds now.
        IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
        {
            Utils.logObject(productList);
        });

        string eventName = "IAPPurchase";
        string ReqData = "SC_REQ_DATA";
        GSRequestData data = new GSRequestData();
        // IAPindex must point into androidPurchasedItems, so this relies on TestIAP having set it
        // from a matching purchase.
        data.Add("orderId", (IAP.androidPurchasedItems[IAPindex].orderId));
        data.Add("productId", (IAP.androidPurchasedItems[IAPindex].productId));
        data.Add("packageName", (IAP.androidPurchasedItems[IAPindex].packageName));
        data.Add("purchaseState", (IAP.androidPurchasedItems[IAPindex].purchaseState));
        data.Add("purchaseTime", (IAP.androidPurchasedItems[IAPindex].purchaseTime));
        data.Add("purchaseToken", (IAP.androidPurchasedItems[IAPindex].purchaseToken));
        data.Add("signature", (IAP.androidPurchasedItems[IAPindex].signature));
        data.Add("developerPayload", (IAP.androidPurchasedItems[IAPindex].developerPayload));
        data.Add("userName", PlayerPrefs.GetString("UserName"));

        Debug.Log("Buying Virtual Goods... If this works the good record on gamesparks will be awarded");
        new GameSparks.Api.Requests.BuyVirtualGoodsRequest()
         .SetCurrencyType(2)
         .SetQuantity(1)
         .SetShortCode(iapItem.short_code)
         .Send((response) => {
             if (!response.HasErrors)
             {
                 Debug.Log("Virtual Goods Bought Successfully...awarded true");
                 Debug.Log("IAP ITEM PRICE: " + iapItem.price);

                 // "awarded" is added only on this success path, so the receipt sent below carries
                 // it.
                 data.Add("awarded", "true");

                
                GoogleIAB.consumeProduct(iapItem.short_code.ToLower());

                 ConsumeIPAItemRetry();

                 GameClient.SendEventRequest(eventName, ReqData, data, null, null);


             }
             else
             {
                 Debug.Log("Error Buying Virtual Goods... awarded null");
                 string message = response.Errors.JSON.ToString();

				GoogleIAB.consumeProduct(iapItem.short_code.ToLower());
             }
         });
    }

    /// <summary>
    /// Applies the same crediting as the Sky Gem case in ConsumeIPAItem, but immediately, with no
    /// alert. For example, gem 55 with bonus 5 adds 55 to Gems and Gems_IAP, then moves 5 to
    /// Gems_Present.
    /// </summary>
    private void ConsumeIPAItemRetry()
    {
        var request = new GameSparks.Api.Requests.ConsumeVirtualGoodRequest()
            .SetQuantity(1)
            .SetShortCode(iapItem.short_code);

        request.Send((response) =>
        {

            if (!response.HasErrors)
            {
                Debug.Log("Virtual Goods Consumed Successfully...In ConsumeIPAItemRetry");
                int gems = (response.ScriptData.GetInt("gem")).Value;
                Game.Gems += gems;
                Game.Gems_IAP += gems;

                transfer_gems_back(iapItem.bonus);

                if (iapItem.bonus >= 1)
                {
                    Game.Gems -= iapItem.bonus;
                    Game.Gems_Present += iapItem.bonus;
                }

                if (IAPUIState.instance != null)
                {
                    IAPUIState.instance.UpdateTotalLabel();
                    IAPUIState.instance.UpdateValueText();
                }


                // Refreshes through the scene object named IAPUIState, after the singleton refresh
                // above.
                GameObject go = GameObject.Find("IAPUIState");
                IAPUIState script = go.GetComponent<IAPUIState>();
                script.UpdateValueText();
                script.UpdateTotalLabel();
            }
            else
            {
                Debug.Log("Error Consuming Virtual Goods Retry...in ConsumeIPAItemRetry");

            }
        });
    }

    /// <summary>
    /// Asks the server, through CHECK_IAP, whether an order id was already awarded. checkData
    /// handles the reply, and null is passed for the error callback.
    /// </summary>
    void CheckIAPAward(string orderId)
    {

        string eventName = "CHECK_IAP";
        string ReqData = "SC_REQ_DATA";
        GSRequestData data = new GSRequestData();
        data.Add("orderId", orderId);

        GameClient.SendEventRequest(eventName, ReqData, data, checkData, null);
    }

    /// <summary>
    /// If "awarded" is "true", only the store's copy of the product is consumed. Any other value,
    /// including a missing field, sets awarded to false and runs RetryIAP for the purchase at
    /// IAPindex.
    /// </summary>
    void checkData(GameSparks.Api.Responses.LogEventResponse obj) {

        string isAwarded = obj.ScriptData.GetString("awarded");
        if (isAwarded == "true")
        {
            awarded = true;
            string[] androidSkus = { "gem_pouch", "gem_bag", "gem_bag", "gem_box", "gem_chest" };
            string[] iosProductIds = { "GEM_POUCH", "GEM_BAG", "GEM_SACK", "GEM_BOX", "GEM_CHEST" };
            IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
            {
                Debug.Log("Product list received in checkData");
                Utils.logObject(productList);
                Debug.Log("Trying to consume this item: " + iapItem.short_code.ToLower());
                GoogleIAB.consumeProduct(iapItem.short_code.ToLower());

            });
        }
        else
        {
            awarded = false;
            RetryIAP();

        }
    }

    //this retrieves purchase items from G store and initiates IAPperson
    private void TestIAP()
    {
        // Initialises the store plugin again, then scans its Android purchases for ones whose
        // productId in upper case equals the short code; for example, "gem_box" matches GEM_BOX.
        // Each match is checked with the server.
        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
                IAP.init(key);
                string[] androidSkus = { "gem_pouch", "gem_bag", "gem_bag", "gem_box", "gem_chest" };
                string[] iosProductIds = { "GEM_POUCH", "GEM_BAG", "GEM_SACK", "GEM_BOX", "GEM_CHEST" };
                IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
                {
                    // IAPActive is set only when the product data arrives, not by the scan below.
                    GSConnectionTests.instance.IAPActive = true;
                    Utils.logObject(productList);
                });
            



        // IAPindex is overwritten on each match, and checkData's retry reads it only when the
        // server's reply arrives.
        for (int i = 0; i < IAP.androidPurchasedItems.Count; i++)
        {
            if (IAP.androidPurchasedItems[i].productId.ToUpper() == iapItem.short_code)
            {
                IAPindex = i;
                CheckIAPAward(IAP.androidPurchasedItems[i].orderId);
            }
        }
    }

    #region keep as a brute force removal 
    /// <summary>
    /// Requests product data and asks the store to consume this item's product on every pass. The
    /// loop ends only when androidPurchasedItems becomes empty.
    /// </summary>
    private void ConsumeIAP()
    {

        Debug.Log("Step 6 - This is supposed to be the brute force get that item off google method. I think it's not needed");
        string[] androidSkus = { "gem_pouch", "gem_bag", "gem_bag", "gem_box", "gem_chest" };
        string[] iosProductIds = { "GEM_POUCH", "GEM_BAG", "GEM_SACK", "GEM_BOX", "GEM_CHEST" };
        IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
        {

            Debug.Log("Product list received in ConsumeIAP");
            Utils.logObject(productList);


        });
        if (IAP.androidPurchasedItems.Count > 0)
        {
            while (IAP.androidPurchasedItems.Count > 0)
            {
                IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
                {

                    Debug.Log("Product list received in a crazy while loop. Please don't linger here, trying to G-Consume " + iapItem.short_code.ToLower());
                    Utils.logObject(productList);


                });

                GoogleIAB.consumeProduct(iapItem.short_code.ToLower());


            }
        }

    }
    #endregion

    /// <summary>
    /// Initialises the store plugin and requests product data, then waits five seconds before
    /// TestIAP reads the purchased list.
    /// </summary>
    IEnumerator iapPause()
    {
        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        IAP.init(key);
        string[] androidSkus = { "gem_pouch", "gem_bag", "gem_bag", "gem_box", "gem_chest" };
        string[] iosProductIds = { "GEM_POUCH", "GEM_BAG", "GEM_SACK", "GEM_BOX", "GEM_CHEST" };
        IAP.requestProductData(iosProductIds, androidSkus, (List<IAPProduct> productList) =>
        {
            Utils.logObject(productList);
        });



        yield return new WaitForSeconds(5);
        TestIAP();
    }

    /// <summary>
    /// Each frame, for a disabled RESTORE_STAMINA button, checks whether the player now has at
    /// least one gem and stamina below its maximum. If so, it schedules stamTimer once, guarded by
    /// enabledButton.
    /// </summary>
    void Update()
    {
        //check if we have enough gems and stamina to not disable the button
        if (iapItem.short_code == "RESTORE_STAMINA" && button.isEnabled == false && enabledButton == false)
        {
            if(Game.Gems >= 1 || Game.Gems_Present >= 1)
            {  
                if(ResourceGenerator.Get("Stamina").Value < ResourceGenerator.Get("Stamina").MaxValue)
                {
                    enabledButton = true;
                    StartCoroutine(stamTimer());
                }
            }
        }

    }

    

    /// <summary>
    /// Re-enables the button after one second. enabledButton stays true afterwards, so Update does
    /// not schedule this again for this entry.
    /// </summary>
    IEnumerator stamTimer()
    {
        yield return new WaitForSeconds(1);
        button.isEnabled = true;
    }




}
