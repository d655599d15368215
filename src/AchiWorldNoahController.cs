/*
 * Connects the game to the Noah SDK singleton and handles its callbacks. Awake registers this
 * component as the static Instance, applies the debug flag from the inspector's appKeyList, and
 * starts SDK connections whose results arrive later in ConnectCallBack. Each SDK callback gets a
 * Hashtable whose "result" entry is parsed as an integer and mapped with Noah.ConvertResultState.
 * Only ConnectCallBack changes state based on that result: it connects again on SUCCESS or
 * CONNECTED, and shows a banner on RECONNECTED. OnApplicationPause suspends the SDK when the app
 * is paused and reconnects, commits and sends the GUID when it resumes. The log text and scroll
 * positions are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NoahUnity;


public class AchiWorldNoahController : MonoBehaviour
{
    #region Value

    public enum ListType
    {
        SETTING,
        SAMPLE,
        MAX
    }

    /// <summary>
    /// Per-app settings that Unity saves from the inspector. SerializeField stores the private
    /// fields, and the properties give code read and write access. Within this class only DebugMode
    /// is read, by Setting.
    /// </summary>
    [System.Serializable]
    public class AppData
    {
        [SerializeField]
        private string consumerKey;

        public string ConsumerKey
        {
            get { return consumerKey; }
            set { consumerKey = value; }
        }

        [SerializeField]
        private string secretKey;

        public string SecretKey
        {
            get { return secretKey; }
            set { secretKey = value; }
        }

        [SerializeField]
        private string actionId;

        public string ActionId
        {
            get { return actionId; }
            set { actionId = value; }
        }

        [SerializeField]
        private bool debugMode;
        public bool DebugMode
        {
            get { return debugMode; }
            set { debugMode = value; }
        }

        [SerializeField]
        private string appName;

        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        [SerializeField]
        private string IOSconsumerKey;

        public string IOSConsumerKey
        {
            get { return IOSconsumerKey; }
            set { IOSconsumerKey = value; }
        }

        [SerializeField]
        private string IOSsecretKey;

        public string IOSSecretKey
        {
            get { return IOSsecretKey; }
            set { IOSsecretKey = value; }
        }

        [SerializeField]
        private string IOSactionId;

        public string IOSActionId
        {
            get { return IOSactionId; }
            set { IOSactionId = value; }
        }

        [SerializeField]
        private string CallbackURL;

        public string CallBackURL
        {
            get { return CallbackURL; }
            set { CallbackURL = value; }
        }
    }

    private ListType listType = ListType.SAMPLE;

    /// <summary>
    /// Filled in the inspector. Setting walks this list once, in Awake. ClearAppKeyList swaps in a
    /// new empty list.
    /// </summary>
    [SerializeField]
    private List<AppData> appKeyList = new List<AppData>();

    /// <summary>
    /// One buffer for all instances because it is static. AddLogText appends to it.
    /// </summary>
    public static string logText = string.Empty;


    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened controller. OnApplicationPause
    /// reconnects through it.
    /// </summary>
    public static AchiWorldNoahController Instance;

    /// <summary>
    /// Holds the callback passed to the most recent OfferGlobalOrientation call.
    /// </summary>
    public NoahPlugin.OfferCallback offerCallback;
    #endregion


    private ScreenOrientation prevOrientation;

    /// <summary>
    /// Setting runs before SetDebugMode so that NoahHandler.NoahDebug already holds the inspector
    /// value when it is applied. Two connects follow: Connection with keys only and no callback,
    /// then a full Connect with action_id whose result goes to ConnectCallBack.
    /// </summary>
    void Awake()
    {
        Instance = this;
        this.Setting();
        Noah.Instance.SetDebugMode(NoahHandler.NoahDebug);

        // Connect NOAH
        this.Connection();

        // SDK connection (Asynchronous)
        Noah.Instance.Connect(NoahHandler.consumer_key, NoahHandler.secret_key,
                              NoahHandler.action_id, this.ConnectCallBack, null);
    }

    /// <summary>
    /// Only ConnectCallBack sets this, to true, on RECONNECTED. Nothing in this class sets it back
    /// to false.
    /// </summary>
    private bool reconnect = false;
    public bool Reconnect
    {
        get { return reconnect; }
        set { reconnect = value; }
    }

    void Start()
    {
        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30;
        prevOrientation = Screen.orientation;
        Debug.Log("Screen.orientation = " + Screen.orientation);
    }

    /// <summary>
    /// Settingされている情報を反映させる
    /// </summary>
    void Setting()
    {
        // Every entry overwrites NoahHandler.NoahDebug, so with several entries the last one's
        // DebugMode wins. An empty list, or any platform other than Android or the iOS player,
        // leaves the flag unchanged.
        foreach (AppData data in this.appKeyList)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                NoahHandler.NoahDebug = data.DebugMode;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                NoahHandler.NoahDebug = data.DebugMode;
            }
        }
    }

    /// <summary>
    /// LogText に出力を行う
    /// </summary>
    /// <param name="text"></param>
    public static void AddLogText(string text)
    {
        // Each entry starts with a timestamp that has a two-digit year and hundredths of a second,
        // and ends with a blank line.
        logText += System.DateTime.Now.ToString("yy/MM/dd HH:mm:ss.ff") + " : " + text + "\n\n";
        // A y of 1000000 is far past the length of any normal log, so a scroll view that reads
        // scrollLogPosition jumps to the newest lines.
        scrollLogPosition.y = 1000000;
    }

    /// <summary>
    /// noah Connect
    /// </summary>
    public void Connection(NoahPlugin.ConnectCallback ConnectCallBack = null)
    {
        // Connects with the consumer and secret keys only, without the action id. The optional
        // callback is handed straight to the SDK.
        Noah.Instance.Connect(NoahUnity.NoahHandler.consumer_key, NoahUnity.NoahHandler.secret_key, ConnectCallBack);

    }

    //バナーを表示する大きさで変える
	public void ShowStandardBanner()
	{
        // Does nothing unless the SDK reports a connection. The banner goes at x 0 and y =
        // Screen.height minus its height. For example, a 1920-pixel-high screen and a 100-pixel
        // banner give y 1820.
        if (Noah.Instance.IsConnecting())
        {
            Vector2 size = Noah.Instance.GetBannerSize(Noah.BannerSize.STANDARD);
            Noah.Instance.ShowBannerView (Noah.BannerSize.STANDARD, 0, Screen.height - size.y, ShowBannerViewCallBack);
            Noah.Instance.SetBannerEffect (Noah.BannerEffect.SLIDE_IN);
        }
    }

    //バナーを表示する大きさで変える
    public void ShowWideXBanner()
    {
        if (Noah.Instance.IsConnecting())
        {
            Vector2 size = Noah.Instance.GetBannerSize(Noah.BannerSize.WIDE_X);
            // Centred horizontally with x = Screen.width/2 - width/2. For example, a 1080-wide
            // screen and a 640-wide banner give x 220. Screen.width/2 is integer division, so an
            // odd width such as 1081 also gives 540.
            Noah.Instance.ShowBannerView(Noah.BannerSize.WIDE_X, Screen.width / 2 - size.x/2, Screen.height - size.y, ShowBannerViewCallBack);
            Noah.Instance.SetBannerEffect(Noah.BannerEffect.SLIDE_IN);
        }
    }

    /// <summary>
    /// noah Connect
    /// </summary>
    private void ConnectionAndCommit()
    {
        // The same full connect as Awake's second call: both keys plus action_id, with the result
        // sent to ConnectCallBack.
        Noah.Instance.Connect( NoahUnity.NoahHandler.consumer_key, NoahUnity.NoahHandler.secret_key,
                              NoahUnity.NoahHandler.action_id, this.ConnectCallBack, null );
    }

    /// <summary>
    /// A coroutine, so it must be started with StartCoroutine. It suspends the SDK, waits half a
    /// second of scaled time, resumes, then reconnects without an action id. If Time.timeScale is 0
    /// the wait never ends.
    /// </summary>
    public IEnumerator DelayConnection()
    {
        Noah.Instance.Suspend();
        yield return new WaitForSeconds(0.5f);
        Noah.Instance.Resume();
        Noah.Instance.Connect(NoahUnity.NoahHandler.consumer_key, NoahUnity.NoahHandler.secret_key, this.ConnectCallBack);
    }

    /// <summary>
    /// Same sequence as DelayConnection, but the final connect includes action_id.
    /// </summary>
    public IEnumerator DelayConnectionAndCommit()
    {
        Noah.Instance.Suspend();
        yield return new WaitForSeconds(0.5f);
        Noah.Instance.Resume();
        Noah.Instance.Connect(NoahUnity.NoahHandler.consumer_key, NoahUnity.NoahHandler.secret_key,
                              NoahUnity.NoahHandler.action_id, this.ConnectCallBack, null);
    }

    /// <summary>
    /// Connection Callback
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void ConnectCallBack(System.Collections.Hashtable hashTable)
    {
        // A null table is ignored. A missing "result" key or a non-numeric value makes ToString or
        // int.Parse throw.
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        // SUCCESS and CONNECTED both start another keys-only Connection with no callback.
        // RECONNECTED shows the standard banner and sets the reconnect flag. Any other state
        // changes nothing.
        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                this.Connection(null);
                break;
            case Noah.ResultState.CONNECTED:
                this.Connection(null);
                break;
            case Noah.ResultState.RECONNECTED:
                this.ShowStandardBanner();
                this.reconnect = true;
                break;
            default:
                break;
        }


        // The result is parsed and converted a second time only to build this log text.
        string str = "OnConnect\n" + Noah.ConvertResultState(int.Parse(aResult));
        Debug.Log("OnConnect5" + str);
        Debug.Log("OnConnect6");
    }


    /// <summary>
    /// BannerView Callback
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void ShowBannerViewCallBack(System.Collections.Hashtable hashTable)
    {
        // Reads the result the same way as ConnectCallBack. Every listed state does nothing, so
        // apart from checking that the table exists and the result parses, it has no effect.
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
            case Noah.ResultState.SHOW_BANNER:
                break;
            case Noah.ResultState.NOT_SUPPORT_DEVICE:
                break;
            case Noah.ResultState.SHOW_OFFER:
                break;


        }

    }

    /// <summary>
    /// Offer Callback
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void OfferCallBack(System.Collections.Hashtable hashTable)
    {
        // Same parsing pattern. The two states it names take no action.
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.RECONNECTED:
                break;
            case Noah.ResultState.NOT_SUPPORT_DEVICE:
                break;


        }
    }

    /// <summary>
    /// Review Callback
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void ReviewCallBack(System.Collections.Hashtable hashTable)
    {
        // Same parsing pattern. None of the listed states take any action.
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
            case Noah.ResultState.SHOW_BANNER:
                break;
            case Noah.ResultState.NOT_SUPPORT_DEVICE:
                break;
        }
    }

    /// <summary>
    /// OnDelete the specified hashTable.
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void OnDelete(System.Collections.Hashtable hashTable)
    {
        // Same parsing pattern. SUCCESS, CONNECTED and RECONNECTED all take no action.
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
        }
    }

    /// <summary>
    /// Clears the key list.
    /// </summary>
    public void ClearAppKeyList()
    {
        // Replaces the list instead of clearing it, so anything still holding the old list keeps
        // its entries. Setting reads the list only in Awake, so this affects the debug flag only
        // if it runs before Awake.
        this.appKeyList = new List<AppData>();
    }


	public void CloseBanner()
	{
        Noah.Instance.CloseBanner();
	}

    /// <summary>
    /// コネクションの成功状態を確認する
    /// </summary>
    /// <returns></returns>
    public bool IsConnected ()
	{
		// The same IsConnecting check that gates both banner methods.
		return Noah.Instance.IsConnecting();
	}

    /// <summary>
    /// Commits the action.
    /// </summary>
    public void Commit()
	{
		// Commits NoahHandler.action_id. The reply is handled by CommitCallBack.
		Noah.Instance.Commit( NoahUnity.NoahHandler.action_id, this.CommitCallBack );
	}

    /// <summary>
    /// Commit Callback.
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void CommitCallBack(System.Collections.Hashtable hashTable)
    {
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();
        // action_id must also be present in the reply, or ToString throws before the switch is
        // reached.
        string aActionID = hashTable["action_id"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
            case Noah.ResultState.NOT_COMMITED:
                break;
        }
    }

    /// <summary>
    /// Sets the GUID.
    /// </summary>
    public void SetGUID()
    {
        // GSConnectionTests.instance is dereferenced directly, so it must exist before this is
        // called.
        Noah.Instance.SetGUID(GSConnectionTests.instance.guid, this.GUIDCallBack);
    }

    /// <summary>
    /// GUID Callback
    /// </summary>
    /// <param name="hashTable">Hash table.</param>
    private void GUIDCallBack(System.Collections.Hashtable hashTable)
    {
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string aResult = hashTable["result"].ToString();

        switch (Noah.ConvertResultState(int.Parse(aResult)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
        }
    }

    /// <summary>
    /// Raises the application pause event.
    /// </summary>
    /// <param name="pauseStatus">If set to <c>true</c> pauseStatus.</param>
    public void OnApplicationPause(bool pauseStatus)
    {
        // Unity calls this with true when the app is paused and with false when it resumes. On
        // pause, the banner is closed before the SDK is suspended. On resume the order is Resume,
        // a keys-only Connection reporting to ConnectCallBack, Commit, then SetGUID. Commit and
        // SetGUID are sent without waiting for the connect result.
        if (pauseStatus)
        {
            Debug.Log("Flag is true");
            Noah.Instance.CloseBanner();
            Noah.Instance.Suspend();
        }
        else
        {
            Debug.Log("Flag is false");
            Noah.Instance.Resume();
            // Goes through the static Instance, which is the most recently awakened controller and
            // may not be this one.
            Instance.Connection(this.ConnectCallBack);
            Commit();
            SetGUID();
            // When the current panel is TitleUIState, this branch only writes a log line.
            if (GameGui.instance != null)
            {
                if (GameGui.instance.currentPanel.name == "TitleUIState")
                {
                    Debug.Log("Resuming, On TitleScreen, show banner");
                }
            }
        }
    }

    private void ShowRewardViewCallBack(System.Collections.Hashtable hashTable)
    {
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string result = hashTable["result"].ToString();

        Debug.Log("Show Reward View CallBack Result " + result);

        switch (Noah.ConvertResultState(int.Parse(result)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                break;
        }

    }

    public void GetNoahReward()
    {
        // Logs the reward count, then opens the reward view at position 0,0 whatever that count
        // is. The outcome arrives in ShowRewardViewCallBack.
        int rewardNumber = Noah.Instance.GetRewardNum();
        Debug.Log("Reward Number is " + rewardNumber);
        Noah.Instance.ShowRewardView(0, 0, this.ShowRewardViewCallBack);   
    }

    public void SetOfferWebViewOrientation(Noah.Orientation orientation)
    {
        // Returns early if there is no Noah singleton, before forwarding the orientation.
        if (Noah.Instance == null)
        {
            return;
        }

        Noah.Instance.SetOfferWebViewOrientation(orientation);
    }

    public void OfferGlobalOrientation(string guid, NoahPlugin.OfferCallback callback = null)
    {
        if (Noah.Instance == null)
        {
            return;
        }
        Debug.Log("What is GUID set to? " + guid);
        // Sends the guid to the SDK. The given callback is stored in offerCallback, replacing any
        // earlier one, and a null argument clears it.
        Noah.Instance.OfferGlobalOrientation(guid, null);
        offerCallback = callback;
        Debug.Log("What is the offer callback? " + offerCallback);
    }
    /// <summary>
    /// Logs the raw result before parsing. Of the listed states, only RECONNECTED adds a further
    /// log line.
    /// </summary>
    public void NoahConnectCallBack(System.Collections.Hashtable hashTable)
    {
        if (hashTable == null)
        {
            // invalid
            return;
        }

        string result = hashTable["result"].ToString();

        Debug.Log("NOAHPASS CONNECTION " + result);

        switch (Noah.ConvertResultState(int.Parse(result)))
        {
            case Noah.ResultState.SUCCESS:
                break;
            case Noah.ResultState.CONNECTED:
                break;
            case Noah.ResultState.RECONNECTED:
                Debug.Log("Reconnected");
            break;
        }
    }


    /// <summary>
    /// Scroll washer Start position Y
    /// </summary>
    public static float scrollStartPositionY;
    /// <summary>
    /// Static scroll state shared by every instance. AddLogText writes scrollLogPosition.
    /// </summary>
    public static Vector2 scrollPosition;
    public static Vector2 scrollLogPosition;
    public float scrollDistance;
}
