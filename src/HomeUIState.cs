/*
 * Drives the home screen panel: on each show it loads reward and ad settings, fills labels for
 * name, currency, stamina and a rank level derived from experience, toggles the boost, present,
 * news and ad-button indicators, and resends any stage result saved while offline. Update
 * refreshes the stamina countdown and boost timers every frame. The Push* handlers open other
 * panels; most of them do nothing while isViewAd is set, and several show a retry alert instead
 * when GSConnectionTests reports no network. Server traffic goes through GameClient event requests
 * whose callbacks update news, presents and the ad cooldown kept in Game.LastViewAds.
 * GetRuwaRewardSize reads the settings profiles into the reward sizes, the daily ad allowance and
 * the jump-engine arrays, so UseGSJumpData must run after it to copy those arrays into the
 * JumpParameters.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using GameSparks;
using GameSparks.Core;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using System;
using System.Linq;

using NoahUnity;

/// <summary>
/// ホーム画面.
/// </summary>
public class HomeUIState : AnimatedPanel
{
    
    [SerializeField] private             UILabel        userNameLabel;          // ユーザー名
    [SerializeField] private             UIProgressBar  rankBar;                // ランクバー
    [SerializeField] private             UIProgressBar  staminaBar;             // スタミナバー
    [SerializeField] private             UILabel        staminaBarLabel;        // スタミナ表示ラベル
    [SerializeField] private             UILabel        staminaTimerLabel;        // スタミナ表示ラベル
    [SerializeField] private             GameObject     boost2xLuaObject;    // 経験値2倍のオブジェクト
    [SerializeField] private             UILabel        boost2xLuaTimerLabel;
    [SerializeField] private             GameObject     boost2xHealthObject;    // 体力2倍のオブジェクト
    [SerializeField] private             UILabel        boost2xHealthTimerLabel;
    [SerializeField] private             GameObject     boost2xDamageObject;    // ダメージ2倍のオブジェクト
    [SerializeField] private             UILabel        boost2xDamageTimerLabel;
    [SerializeField] private             UILabel        luaLabel;
    [SerializeField] private             UILabel        gemLabel;
    [SerializeField] private             UILabel        rankLabel;          // ユーザーのランク表示ラベル
    [SerializeField] private             UILabel        numberOfPresentsLabel;
    public           GameObject          viewAdBtn;
    [SerializeField] private             GameObject     newPresentIcon;     // プレゼント件数
    [SerializeField] private             GameObject     newNewsIcon;        // ニュース件数
    [SerializeField] private             UILabel        totalXPlabel;       // 今までもらった経験値
    [SerializeField] private             UIButton       scoreattackbtn;    // スコアアタックボタン
    [SerializeField] private             GameObject     noahButton;    // NOAH
    [SerializeField] private             UILabel        noahdebug;          // NOAH

    [SerializeField] private UIScrollView areaScroll;

    public           UILabel        noahdebug1;
    public           UILabel        noahdebug2;
    public           UILabel        noahdebug3;
    public           UILabel        noahdebug4;
    public           UILabel        noahdebug5;
    public           UILabel        noahdebug6;

    [SerializeField] private             SpriteRenderer characterSprite;
    [SerializeField] private             UILabel        characterLabel;
    /// <summary>
    /// Any reference assigned in the inspector is replaced in Start by the ResourceGenerator on the
    /// scene object named "Game"; PanelDidShow relies on it to refresh the stamina maximum.
    /// </summary>
    [SerializeField] private             ResourceGenerator  RG;

    /// <summary>
    /// Seconds until the next stamina point, re-read from the "Stamina" generator in PanelWillShow
    /// and every frame in Update.
    /// </summary>
    private float     _staminaTimer;
    private float     _boost2xLuaTimer;
    private float     _boost2xHealthTimer;
    private float     _boost2xDamageTimer;
    /// <summary>
    /// Set to the stamina wait whenever the panel shows.
    /// </summary>
    private float     _countTimer;

    /// <summary>
    /// Gem count for a finished ad; PanelWillShow copies it from GSConnectionTests, then
    /// GetRuwaRewardSize overwrites it if a "WatchAdsToGetGemReward" profile exists.
    /// </summary>
    public  int       GemsToRewardforVideo;       // 2018.05.31

    /// <summary>
    /// Set by the news callbacks; true only when the newest news id differs from GameGui.NewsID.
    /// </summary>
    private bool      willShowNews;                 // ニュース有無
    /// <summary>
    /// Lua count for a finished ad; 500 holds until GSConnectionTests or the
    /// "WatchAdsToGetRuwaReward" profile replaces it. GiveReward sends no lua request when it is
    /// zero or less.
    /// </summary>
    public  int       RuwaToRewardforVideo = 500;

    /// <summary>
    /// Started on each show with the seconds left until the next stamina point.
    /// </summary>
    private CountDownTimer staminaTimer = new CountDownTimer(); // 追加

    /// <summary>
    /// True while an ad is being viewed; most Push* handlers ignore taps while it is set, and
    /// GiveReward and HandleShowResult clear it.
    /// </summary>
    public  bool      isViewAd;           //追加
    /// <summary>
    /// Set by GiveReward and cleared by the first reward error, so an ad view is refunded at most
    /// once per reward.
    /// </summary>
    public  bool      adJustFinished;     //追加

    /// <summary>
    /// Minutes that must pass after the last viewed ad before EnableDisableAdBtn shows the ad
    /// button again.
    /// </summary>
    private int       timeBetweenAdButton = 30;
    /// <summary>
    /// Fractional level from the experience formula in PanelWillShow; the integer part is the rank
    /// and the fraction is the rank bar fill.
    /// </summary>
    public  float     playerLevel;      // ランクからレベル取得



    // IAP重複用
    public           bool        isOnline = false;   // ネット接続判定用
    // IAP重複用

    public List<Sprite> listCharacterSprite = new List<Sprite>();
    public List<string> listSEFileCharacterSpeech = new List<string>();

    public List<string> listCharacterSpeech = new List<string>();
    public List<string> listJAPANESECharacterSpeech = new List<string>();
    public List<string> listENGLISHCharacterSpeech = new List<string>();
    public JumpParameters min;
    public JumpParameters normal;
    public JumpParameters power;
    public JumpParameters hipower;
    public JumpParameters ultra;

//NOAH
    private int noahConnectTries = 0;    // noah

    // Singletonです
    private static HomeUIState _instance;
    NoahPlugin.OfferCallback offerCallback;

    /// <summary>
    /// Each array holds four profile values in the order jumpPower, driftSpeed, dashLength,
    /// gravity, as UseGSJumpData reads them.
    /// </summary>
    public float[] minimumJumpEngine = new float[4];
    public float[] ultrapowerJumpEngine = new float[4];
    public float[] hipowerJumpEngine = new float[4];
    public float[] normalJumpEngine = new float[4];
    public float[] powerJumpEngine = new float[4];

    /// <summary>
    /// ゲームやステージの情報を取得
    /// </summary>
	public static HomeUIState instance {
        // Holds the first HomeUIState that ran Awake; stays null until then.
        get {return _instance;}
    }

    // ----------------------------------------------------ーーー
    // メインの処理
    // ----------------------------------------------------ーーー

    /// <summary>
    /// 起動
    /// </summary>
	private void Awake() {
        // A later instance logs an error and leaves the existing singleton in place instead of
        // replacing it.
        if (_instance != null)
        {
            Debug.LogError("Multiple Game Instances Exist.");
            return;
        }

        _instance = this;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start() {
        // Area 1 is always used for the first speech, whatever area the player last visited.
        SpeechDisplay(1);
        // Cleared before the server request so no stage stays marked as in play while the home
        // screen is up.
        PlayerData.currentStage = null; // プレイ中ステージデータ
        // The success callback of this request also starts the news download.
        RemoveCurrentStage();
        // Must run before UseGSJumpData, because it fills the jump-engine arrays that
        // UseGSJumpData copies.
        GetRuwaRewardSize();
        UseGSJumpData();
        RG = GameObject.Find("Game").GetComponent<ResourceGenerator>();
    }

    protected override void PanelWillShow()
    {
        // Reset on every show so each visit gets up to three Noah connection attempts.
        noahConnectTries = 0;
        GSConnectionTests.instance.RefreshBoosts();

        // These copies come first; the GetRuwaRewardSize call below overwrites any of them that
        // have a matching settings profile.
        GemsToRewardforVideo = GSConnectionTests.instance.GemsToRewardforVideo;
        RuwaToRewardforVideo = GSConnectionTests.instance.RuwaToRewardforVideo;
        timeBetweenAdButton = GSConnectionTests.instance.timeBetweenAdButton;

        IAPUIState.isOnlyShowGem = false;
        Game._isPause = false; // ポーズ解除

        // ブーストオブジェクトの非表示
        boost2xLuaObject.SetActive(false);
        // All boost icons start hidden; the checks further down turn on only those whose boost is
        // enabled.
        boost2xHealthObject.SetActive(false);
        boost2xDamageObject.SetActive(false);

        // 新規プレゼントアイコンの表示
        newPresentIcon.SetActive(false);
        // The news icon is hidden here and turned back on only by DownloadNewsResponeCallBack when
        // unread news is found.
        newNewsIcon.SetActive(false);

        // Also refreshes the daily ad allowance when the day stored in
        // Game.Watch_AdsAllowedLastUpdated differs from today.
        GetRuwaRewardSize();

        // Undoes the disable done by PushScoreAttack, so the button works again after returning to
        // this screen.
        scoreattackbtn.isEnabled = true;

        userNameLabel.text = StaticValues._displayName;
        // The "00000" format pads to five digits, so 42 shows as 00042; larger numbers are printed
        // in full.
        luaLabel.text   = Game.Lua.ToString("00000");    // ゲームインスタンスは消えているのでデータは取れるが、表示されていない
        // The label shows bought gems and present gems together.
        int gems = Game.Gems+Game.Gems_Present;
        gemLabel.text  = gems.ToString("00000");  // ゲームインスタンスは消えているのでデータは取れるが、表示されていない
        // Fill ratio from 0 to 1; with 3 stamina and a maximum of 5 the bar is 0.6. A zero maximum
        // gives an infinite or NaN float instead of an exception.
        staminaBar.value = (float)Game.Stamina / (float)ResourceGenerator.Get("Stamina").MaxValue;

        //ランク
        float level = (float)(Math.Sqrt(100 * (10 * Game.Experience + 25)) + 50) / 100;
        float exp = ((level * level + level) / 2) * 100 - (level * 100);
        // Only the fractional part feeds the bar; the 2.30 example gives rank 2 and a bar at 0.30.
        float rankRatio = level - Mathf.FloorToInt(level);
        playerLevel = level;
        rankBar.value = rankRatio;

        rankLabel.text = Mathf.FloorToInt(level).ToString();   // ユーザーのLevel
        totalXPlabel.text = Game.Experience.ToString();    // ユーザーの獲得した経験値

        // A stored jump engine of 0 is replaced by 1, so the value is never left at 0 here.
        if (Game.JumpEngine == 0)
            Game.JumpEngine = 1;

        LevelLoader.LoadDefaultBackground(); // 背景左上にあるプレイヤーのアイコン

        // The stamina countdown starts from the generator's remaining time, the same value Update
        // reads each frame.
        _staminaTimer = ResourceGenerator.Get("Stamina").TimeTillNext;
        staminaTimer.Start(_staminaTimer);
        _countTimer = _staminaTimer;

        // プレゼントアイコンの判定
        if (PlayerData.numberOfPresent > 0)
            newPresentIcon.SetActive(true);
        
        //動画広告の延長タイマーのリスタートを開始するか無効
        EnableDisableAdBtn();
            
        //AdColonyの初期化はしない 
        isViewAd = false;

        // ブーストオブジェクトの表示
        if(BoostTime.Get("Boost2xLua").isEnable)
        {
            // The listener hides the icon when the boost's value changes; PanelWillHide removes it
            // so each show registers it once.
            boost2xLuaObject.SetActive(true);
            BoostTime.Get("Boost2xLua").OnValueChanged.AddListener(onFinishBoostLua);
        }

        if(BoostTime.Get("Boost2xHealth").isEnable)
        {
            boost2xHealthObject.SetActive(true);
            BoostTime.Get("Boost2xHealth").OnValueChanged.AddListener(onFinishBoostHealth);
        }

        if(BoostTime.Get("Boost2xDamage").isEnable)
        {
            boost2xDamageObject.SetActive(true);
            BoostTime.Get("Boost2xDamage").OnValueChanged.AddListener(onFinishBoostDamage);
        }
        // Check to see if our Noah object is initialized
        if (Noah.Instance.IsConnecting())
        {
            // If Noah is already connecting, only the GUID is set; setGuidCallback then decides
            // whether the offer button is shown.
            Noah.Instance.SetGUID(GSConnectionTests.instance.guid, new NoahPlugin.GUIDCallback(setGuidCallback));
        }
        else if (noahConnectTries < 3)
        {
            // Counts toward the limit of three attempts shared with setGuidCallback's retries.
            noahConnectTries++;
            // connectCallback sets the GUID once the connection answers, which continues the chain
            // through setGuidCallback.
            Noah.Instance.Connect(NoahHandler.consumer_key, NoahHandler.secret_key, new NoahPlugin.ConnectCallback(connectCallback));
        }

		// A flag of 1 means a stage result was saved to PlayerPrefs while offline; it is resent on
		// every show until the success callback clears it.
		if(PlayerPrefs.GetInt("OFFLINEStageToUpload") == 1) {
			string								eventKey = "STAGE_END";
			string 								scriptDataName = "SC_REQ_DATA";
			GameSparks.Core.GSRequestData reqdata = new GameSparks.Core.GSRequestData();
			reqdata.Add("area", PlayerPrefs.GetString("OFFLINEarea"));
			reqdata.Add("stage", PlayerPrefs.GetString("OFFLINEstage"));
			// The three star flags are stored as 0 or 1 ints and sent as a bool array.
			bool[] stars = { 
				PlayerPrefs.GetInt("OFFLINEstar1") == 1,
				PlayerPrefs.GetInt("OFFLINEstar2") == 1,
				PlayerPrefs.GetInt("OFFLINEstar3") == 1
			};
			reqdata.Add("stars", stars);
			reqdata.Add("playTimes", PlayerPrefs.GetInt("OFFLINEplayTimes"));
			reqdata.Add("lua", PlayerPrefs.GetInt("OFFLINElua"));
			reqdata.Add("exp", PlayerPrefs.GetFloat("OFFLINEexp"));
			reqdata.Add("clear", PlayerPrefs.GetInt("OFFLINEclear") == 1);
			
			
			// Only the success callback resets the flag; the error callback leaves it at 1 so the
			// next show tries again.
			GameClient.SendEventRequest(eventKey, scriptDataName,
			                            reqdata,
			                            StageEndResponeCallBack,
			                            ErrorStageEndResponeCallBack, true);
		}
    }

    // NOAH
    void connectCallback(Hashtable hashtable)
    {
        // Runs after each connect attempt, whatever its result; setGuidCallback checks whether the
        // connection actually holds.
        Noah.Instance.SetGUID(GSConnectionTests.instance.guid, new NoahPlugin.GUIDCallback(setGuidCallback));
    }

    // NOAH
    void setGuidCallback(Hashtable hashtable)
    {
        // When connected, the offer button follows the plugin's offer flag; otherwise this retries
        // the connection until three attempts have been made.
        if (Noah.Instance.IsConnecting())
        {
            if (Noah.Instance.GetOfferFlag())
            {
                noahButton.SetActive(true);
            }
            else
            {
                noahButton.SetActive(false);
            }
        }
        else if (noahConnectTries < 3)
        {
            // Each retry comes back here through connectCallback, so the chain ends at three
            // attempts or at a working connection.
            noahConnectTries++;
            Noah.Instance.Connect(NoahHandler.consumer_key, NoahHandler.secret_key, new NoahPlugin.ConnectCallback(connectCallback));
        }
    }

    /// <summary>
    /// Game.csへキャラで保存していたら、他の画面へ保存した結果が反映されない
    /// 通信エラー
    /// </summary>
    /// <param name="res"></param>
    private void ErrorStageEndResponeCallBack(LogEventResponse res) {
    }

    /// <summary>
    /// ステージ終了結果
    /// Game.csへキャラで保存していたら、他の画面へ保存した結果が反映されない
    /// </summary>
    /// <param name="res"></param>
    private void StageEndResponeCallBack(LogEventResponse res) {
		// Clearing the flag stops PanelWillShow from sending the same offline stage result again.
		PlayerPrefs.SetInt("OFFLINEStageToUpload",0);
    }

    /// <summary>
    /// ブースト(ダメージ)終了判定
    /// </summary>
    private void onFinishBoostDamage() {
        // Called through the boost's value-changed event that PanelWillShow registers.
        boost2xDamageObject.SetActive(false);
    }

    /// <summary>
    /// ブースト(体力)終了判定
    /// </summary>
    private void onFinishBoostHealth() {
        boost2xHealthObject.SetActive(false);
    }

    /// <summary>
    /// ブースト(ルア)終了判定
    /// </summary>
    private void onFinishBoostLua() {
        boost2xLuaObject.SetActive(false);
    }

    /// <summary>
    /// スタミナ表示
    /// </summary>
    protected override void PanelDidShow()
    {
        // Runs the base panel behaviour before the home-specific sound and data refresh.
        base.PanelDidShow();

        // The continue flag is used up on one show: when it is set, the paused music resumes and
        // the flag goes back to false; otherwise the "Area1" track starts over.
        if (!SoundManager.Instance.continuePlayBackground)
        {
            SoundManager.Instance.BackgroundSoundSource.Stop();
            SoundManager.Instance.PlayBackgroundSound("Area1");
        }
        else
        {
            SoundManager.Instance.continuePlayBackground = false;
            SoundManager.Instance.PauseBackgroundSound(false);
        }

        // Recomputes the stamina maximum before onChangeValue writes the "value/max" label.
        RG.RefreshStaminaMax();
        onChangeValue();

        SpringPanel sp = areaScroll.GetComponent<SpringPanel>();
        // Enabling the SpringPanel on the area scroll view lets it move the view to its spring
        // target.
        sp.enabled = true;

        // News is requested on every show, in addition to the request chained from
        // RemoveCurrentStage in Start.
        DownloadNews(); // とりあえずここで読む
    }

    protected override void PanelWillHide()
    {
        base.PanelWillHide();

        // Removed unconditionally, including boosts whose listener was never added because the
        // boost was off when the panel showed.
        BoostTime.Get("Boost2xLua").OnValueChanged.RemoveListener(onFinishBoostLua);
        BoostTime.Get("Boost2xHealth").OnValueChanged.RemoveListener(onFinishBoostHealth);
        BoostTime.Get("Boost2xDamage").OnValueChanged.RemoveListener(onFinishBoostDamage);

    }

    /// <summary>
    /// Picks a random line for the area and uses the same index in the sprite, Japanese text and
    /// sound lists, so those lists must stay aligned entry by entry.
    /// </summary>
    public void SpeechDisplay(int area)
    {
        Debug.Log("AREA : " + area);
        // An area other than 1 to 5 leaves the index at 0, the first entry.
        int random = 0;

        if (area == 1) //舞羽
        {
            // Random.Range with ints excludes the upper bound, so area 1 picks 0 to 13, area 2 14
            // to 27, area 3 28 to 40, area 4 41 to 48 and area 5 49 to 55; the lists need at least
            // 56 entries.
            random = UnityEngine.Random.Range(0, 14);
        }
        else if (area == 2) //鳳凰ヶ岳
        {
            random = UnityEngine.Random.Range(14, 28);
        }
        else if (area == 3) //ロシアアパート
        {
            random = UnityEngine.Random.Range(28, 41);
        }
        else if (area == 4) //　霊幽界
        {
            random = UnityEngine.Random.Range(41, 49);
        }
        else if (area == 5) //　渋谷
        {
            random = UnityEngine.Random.Range(49, 56);
        }

        Debug.Log("RANDOM : "+random);
        // listCharacterSpeech holds character names here, which GetSprite turns into sprites.
        characterSprite.sprite = GetSprite(listCharacterSpeech[random]);
        characterLabel.text = listJAPANESECharacterSpeech[random];
        SoundManager.Instance.PlaySpeechSound(listSEFileCharacterSpeech[random]);
    }

    /// <summary>
    /// Maps a character name to a fixed index in listCharacterSprite, so the sprite list must keep
    /// that order and have at least 16 entries.
    /// </summary>
    private Sprite GetSprite(string name)
    {
        if (name == "Mirai")
        {
            return listCharacterSprite[10];
        }
        else if (name == "Jirokichi")
        {
            return listCharacterSprite[8];
        }
        else if (name == "Shizune")
        {
            return listCharacterSprite[12];
        }
        else if (name == "Tokuyama")
        {
            return listCharacterSprite[14];
        }
        else if (name == "Eje")
        {
            return listCharacterSprite[3];
        }
        else if (name == "Taneru")
        {
            return listCharacterSprite[13];
        }
        else if (name == "Fukuroku")
        {
            return listCharacterSprite[6];
        }
        else if (name == "Zieklune")
        {
            return listCharacterSprite[15];
        }
        else if (name == "Doraku")
        {
            return listCharacterSprite[2];
        }
        else if (name == "Ishcheru")
        {
            return listCharacterSprite[7];
        }
        else if (name == "Ri_iru")
        {
            return listCharacterSprite[11];
        }
        else if (name == "Mi_iru")
        {
            return listCharacterSprite[9];
        }
        else if (name == "Arika")
        {
            return listCharacterSprite[0];
        }
        // An unknown name falls back to index 0, the same sprite as "Arika".
        return listCharacterSprite[0];
    }

    /// <summary>
    /// スタミナ表示変換(分表記(使用))
    /// </summary>
    /// <param name="_staminaTimerInput"></param>
    /// <returns></returns>
    string displayMinuteTimer(float _staminaTimerInput)
    {
        // For 125.7 seconds this gives "02" minutes and "05" seconds, shown as 02:05. The zero
        // padding comes from ToString("00"); past 99 minutes the minutes take three digits.
        string minutes = Mathf.Floor(_staminaTimerInput / 60).ToString("00");
        string seconds = Mathf.Floor(_staminaTimerInput % 60).ToString("00");
 
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    /// <summary>
    /// スタミナ表示変換(時分秒表記)
    /// </summary>
    /// <param name="_boostTimerInput"></param>
    /// <returns></returns>
    string displayHourTimer(float _boostTimerInput)
    {
        // For 3725 seconds: hours = 1, minutes = (3725 % 3600) / 60 = 2, seconds = 5, giving
        // 01:02:05.
        string hours   = Mathf.Floor(_boostTimerInput / 3600).ToString("00");
        string minutes = Mathf.Floor((_boostTimerInput % 3600) / 60).ToString("00");
        string seconds = Mathf.Floor((_boostTimerInput % 3600) % 60).ToString("00");

        return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }

    /// <summary>
    /// スタミナリカバー表示・スタミナブースト表示(更新)
    /// </summary>
    void Update()
    {

        // スタミナ系
        // スタミナがマックスでない時
        if(Game.Stamina < ResourceGenerator.Get("Stamina").MaxValue)
        {
            // ResourceGeneratorの時間の値を取得し、次の振動までの時間を渡す
            _staminaTimer = ResourceGenerator.Get("Stamina").TimeTillNext;
            // 算出した値をフォーマットし、ラベルに渡す
            staminaTimerLabel.text = displayMinuteTimer(_staminaTimer);
        }
        else
        {
            // スタミナがMaxなら6:00と表示
            staminaTimerLabel.text = string.Format("{0:00}:{1:00}", 6, 0);
        }

        // 現在のスタミナを振る舞いがない限りMaxで除して0~1のバーを作る
        staminaBar.value = (float)Game.Stamina / (float)ResourceGenerator.Get("Stamina").MaxValue;

        //　経験値２倍ブースト表示
        // 経験値2倍ブースト
        if(BoostTime.Get("Boost2xLua").TimeToFinish > 0)
        {
            // 経験値2倍オブジェクトをオン
            boost2xLuaObject.SetActive(true);

            // ブーストが残っていれば
            _boost2xLuaTimer = BoostTime.Get("Boost2xLua").TimeToFinish;

            boost2xLuaTimerLabel.text = displayHourTimer(_boost2xLuaTimer);
        }

        // 体力2倍ブースト
        if(BoostTime.Get("Boost2xHealth").TimeToFinish > 0)
        {
            // 体力2倍オブジェクトをオン
            boost2xHealthObject.SetActive(true);

            // ブーストが残っていれば
            _boost2xHealthTimer = BoostTime.Get("Boost2xHealth").TimeToFinish;

            boost2xHealthTimerLabel.text = displayHourTimer(_boost2xHealthTimer);
        }

        // ダメージ2倍ブースト
        if(BoostTime.Get("Boost2xDamage").TimeToFinish > 0)
        {
            // ダメージ2倍オブジェクトをオン
            boost2xDamageObject.SetActive(true);

            // ブーストが残っていれば
            _boost2xDamageTimer = BoostTime.Get("Boost2xDamage").TimeToFinish;

            boost2xDamageTimerLabel.text = displayHourTimer(_boost2xDamageTimer);
        }


        // The show checks use > 0 and these use < 1, so a remaining time between 0 and 1 second
        // turns the icon on and then off in the same frame, leaving it hidden.
        if(BoostTime.Get("Boost2xLua").TimeToFinish < 1)
        {
            boost2xLuaObject.SetActive(false);
        }

        if(BoostTime.Get("Boost2xHealth").TimeToFinish < 1)
        {
            boost2xHealthObject.SetActive(false);
        }

        if(BoostTime.Get("Boost2xDamage").TimeToFinish < 1)
        {
            boost2xDamageObject.SetActive(false);
        }

        // Hides the ad button in any frame where no ad is available, whatever EnableDisableAdBtn
        // decided.
        if (!AdColonyHandler.instance.IsAdAvailable)
        {
            viewAdBtn.SetActive(false);
        }

    }

    /// <summary>
    /// Shows the ad button only when an ad is available and, if an ad was viewed before, at least
    /// timeBetweenAdButton minutes have passed since then.
    /// </summary>
    public void EnableDisableAdBtn()
    {
        if (!string.IsNullOrEmpty(Game.LastViewAds))
        {
            string startTime = Game.LastViewAds;
            // LastViewAds is the DateTime.Now string written by GiveRewardResponeCallBack, parsed
            // back with the current culture.
            DateTime startDT = Convert.ToDateTime(startTime);

            TimeSpan diff = DateTime.Now - startDT;
            // With a 30-minute gap, an ad viewed 12.5 minutes ago gives 12.5, so the button stays
            // hidden; at 30 or more it can show.
            float timeOffset = (float)diff.TotalMinutes;

            if (timeOffset >= timeBetweenAdButton)
            {
                if (AdColonyHandler.instance.IsAdAvailable)
                {
                    viewAdBtn.SetActive(true);
                }
                else
                {
                    viewAdBtn.SetActive(false);
                }
            }
            else
            {
                viewAdBtn.SetActive(false);
            }
        }
        else
        {
            // With no recorded view, the button is shown when an ad is available and otherwise
            // left in its current state.
            if (AdColonyHandler.instance.IsAdAvailable)
            {
                viewAdBtn.SetActive(true);
            }
        }
    }

    // ----------------------------------------------------ーーー
    // 画面ボタン実装
    // ----------------------------------------------------ーーー
    public void PushScoreAttack()
    {
        // Blocked while an ad is being viewed, like most Push* handlers.
        if (!isViewAd)
        {
            SoundManager.Instance.SpeechSoundSource.Stop();

            scoreattackbtn.isEnabled = false; // 即死しないよう頭連打すると２回飛ぶことがありえたためのバリアとしてdisabledする
            // The online check gets the name of the panel to open next.
            GSConnectionTests.instance.CheckIfOnline ("LeaderboardUIState");
        }
    }

    /// <summary>
    /// 終了ダイアログ画面呼出
    /// </summary>
    public void PushTitle()
    {
        SoundManager.Instance.SpeechSoundSource.Stop();
        GameGui.instance.PushPanel("TitleUIState");
    }

    /// <summary>
    /// IAP画面呼出
    /// </summary>
    public void PushIPAUIState()
    {
        // When offline, an alert appears; OK calls this handler again and cancel goes to the title
        // panel.
        if(GSConnectionTests.instance.isNet) 
        {
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("IAPUIState");
        }
        else 
        {
            string message = Language.Get("alert_a_fail_transmission", "UIStrings");

            AlertPanel.Show(message, ok => {
                if(ok) {
                    this.PushIPAUIState();
                } else {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);

        }
        
    }

    /// <summary>
    /// ステージ呼出(呼出場所がエリアだから、AreasPanelを設定してもいいかも)
    /// </summary>
    /// <param name="areaName"></param>
    public void PushAreasPanel(string areaName)
    {
        // Sets the area before pushing the panel so AreaUIState can read it and ordinary play runs
        // instead of score attack.
        if (!isViewAd)
        {
            PlayerController.isScoreAttack = false;
            AreaUIState.currentArea = areaName;
            GameGui.instance.PushPanel("AreaUIState");
        }
    }

    /// <summary>
    /// ショップ呼出
    /// </summary>
    public void PushShopPanel()
    {
        if (!isViewAd)
        {
            if (GSConnectionTests.instance.isNet) 
            {
                GameGui.instance.PushPanel("ShopUIState");
                SoundManager.Instance.SpeechSoundSource.Stop();
            } 
            else
            {
                string message = Language.Get("alert_a_fail_transmission", "UIStrings");

                AlertPanel.Show(message, ok => {
                    if(ok) {
                        this.PushShopPanel();
                    } else {
                        GameGui.instance.PushPanel("TitleUIState");
                    }
                }, true, true);

            }

        }
    }

    /// <summary>
    /// アイテム購入画面呼出
    /// </summary>
    public void PushBuyItemPanel()
    {
        if (!isViewAd)
        {
            GameGui.instance.PushPanel("BuyItemUIState");
        }
    }


    /// <summary>
    /// ミュージアム呼出
    /// </summary>
    public void PushMuseumPanel()
    {
        // While an ad is being viewed and the network is up, nothing happens; the offline alert
        // below does not check isViewAd.
        if (GSConnectionTests.instance.isNet && !isViewAd) {
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("MuseumUIState");
        }
        if (!GSConnectionTests.instance.isNet)
        {
            string message = Language.Get("alert_a_fail_transmission", "UIStrings");

            AlertPanel.Show(message, ok => {
                if(ok) {
                    this.PushMuseumPanel();
                } else {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    /// <summary>
    /// プレゼント呼出
    /// </summary>
    public void PushPresentsPanel()
    {
        // Same pattern as the museum: isViewAd blocks only the online path, and the retry alert
        // appears whenever the network is down.
        if (GSConnectionTests.instance.isNet && !isViewAd) {
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("PresentsUIState");
        }
        if (!GSConnectionTests.instance.isNet)
        {
            string message = Language.Get("alert_a_fail_transmission", "UIStrings");

            AlertPanel.Show(message, ok => {
                if(ok) {
                    this.PushPresentsPanel();
                } else {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    /// <summary>
    /// オプション画面呼出
    /// </summary>
    public void PushOptionsPanel()
    {
        if (!isViewAd)
        {
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("OptionsUIState");
        }
    }

    /// <summary>
    /// 遊び方
    /// </summary>
    public void PushHowToPlayPanel()
    {
        if (!isViewAd)
        {
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("HowToPlayUIState");
        }
    }

    public void PushNewsPanel()
    {
        if (!isViewAd)
        {
            // The page opens even before the news has arrived or when there is none; only then is
            // there no id to mark as read.
            if (News.all != null && News.all.Length > 0)
                GameGui.NewsID = News.all[0].id;
            SoundManager.Instance.SpeechSoundSource.Stop();
            GameGui.instance.PushPanel("NewsUIState");
        }
    }

    public void PushLeaderBoard()
    {
        if (!isViewAd)
        {
            GameGui.instance.PushPanel("LeaderboardUIState");
        }
    }

    /// <summary>
    /// リュアはスタミナ消費(OnMouseDown)、からの更新で表示（システム系も）
    /// </summary>
    public void onChangeValue()
    {
        // Shows current and maximum stamina, for example "3/5".
        staminaBarLabel.text = ResourceGenerator.Get("Stamina").Value + "/" + ResourceGenerator.Get("Stamina").MaxValue;
    }


    // ----------------------------------------------------ーーー
    // ＤＢ送受信
    // ----------------------------------------------------ーーー

    /// <summary>
    /// 存置したステージクリアデータを削除する
    /// </summary>
    public void RemoveCurrentStage()
    {
        string eventKey = "REMOVE_STAGE";
        // The success callback starts the news download; the error callback does nothing.
        GameClient.SendEventRequest(eventKey, RemoveCurrentStageResponeCallBack, ErrorRemoveCurrentStageResponeCallBack, true);
    }

    /// <summary>
    /// クリア報酬ステージクリアデータを削除する(結果)
    /// </summary>
    /// <param name="res"></param>
    private void RemoveCurrentStageResponeCallBack(LogEventResponse res) {
        DownloadNews ();
    }

    /// <summary>
    /// クリア報酬ステージクリアデータを削除する(通信エラー)
    /// </summary>
    /// <param name="res"></param>
    private void ErrorRemoveCurrentStageResponeCallBack(LogEventResponse res) {

    }

    /// <summary>
    /// ニュース取得
    /// </summary>
    public void DownloadNews()
    {
        string eventKey = "NEWS";
        // The response fills News.all and may show the new-news icon; an error only clears
        // willShowNews.
        GameClient.SendEventRequest(eventKey, DownloadNewsResponeCallBack, ErrorDownloadNewsResponeCallBack, true);
    }

    /// <summary>
    /// ステージリスト(通信エラー)
    /// </summary>
    /// <param name="res"></param>
    private void ErrorDownloadStagesResponeCallBack(LogEventResponse res) {

    }

    /// <summary>
    /// ニュース取得(結果)
    /// </summary>
    /// <param name="res"></param>
    private void DownloadNewsResponeCallBack(LogEventResponse res) {
        // Reads the "news" list from the script data and builds one News per entry, replacing
        // News.all.
        var sc_result = new GSData(res.ScriptData);

        var msgs = sc_result.GetObjectList ("news").ToArray();
        var metadatas = LoadNewsMetadatas(msgs);

        News.all = metadatas.Select(m => new News(m)).ToArray();

        // An empty news list leaves willShowNews and the icon as they were.
        if (News.all.Length > 0) {
            // Only the newest item is compared with the id saved by PushNewsPanel, so any new
            // first item counts as unread.
            if (News.all [0].id == GameGui.NewsID) {
                willShowNews = false;
            } else {
                willShowNews = true;
            }

            // The icon is turned on only while this panel's object is active; PanelWillShow hides
            // it again on the next show.
            if (this.gameObject.activeSelf && willShowNews) {
                newNewsIcon.SetActive (true);
            }
        }
    }

    /// <summary>
    /// ニュース一覧の通信エラー
    /// </summary>
    /// <param name="res"></param>
    private void ErrorDownloadNewsResponeCallBack(LogEventResponse res) {
        willShowNews = false;

    }

    /// <summary>
    /// データに格納されているリストをメッセージ構造体に格納
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private NewsMetadata[] LoadNewsMetadatas(IList<object> list) {
        // Cast is lazy, so an entry that is not a string-keyed dictionary throws
        // InvalidCastException when ToArray runs.
        var dicts = list.Cast<IDictionary<string, object>>();

        return dicts.Select(dict => new NewsMetadata(dict)).ToArray();
    }

    // ----------------------------------------------------ーーー
    // ＡＤ関連
    // ----------------------------------------------------ーーー
    /// <summary>
    /// 広告視聴後のルアプレゼント用  // 2018.05.31
    /// </summary>
    public void GiveReward()
    {
        // Re-reads the reward sizes from the settings profiles before they are sent.
        GetRuwaRewardSize();
        string eventKey = "ADD_PLAYER_PRESENT";
        string scriptDataName = "SC_REQ_DATA";
        GameSparks.Core.GSRequestData reqdata = new GameSparks.Core.GSRequestData();

        // Up to two requests go out, one for lua and one for gems; each has its own success or
        // error callback.
        if (RuwaToRewardforVideo > 0)
        {
            reqdata.Add("itemType", "Lua");
            reqdata.Add("quantity", RuwaToRewardforVideo);
            reqdata.Add("message", "Reward of view Ads");

            GameClient.SendEventRequest(eventKey, scriptDataName,
                                        reqdata,
                                        GiveRewardResponeCallBack,
                                        ErrorGiveRewardResponeCallBack, true);
        }
        if(GemsToRewardforVideo > 0) 
        {
            reqdata.Add("itemType", "Sky Gem");
            reqdata.Add("quantity", GemsToRewardforVideo);
            reqdata.Add("message", "Reward of view Ads");
            GameClient.SendEventRequest(eventKey, scriptDataName,
                                        reqdata,
                                        GiveRewardResponeCallBack,
                                        ErrorGiveRewardResponeCallBack, true);
        }
        // Spends one of the day's ad views before any reward response has arrived;
        // ErrorGiveRewardResponeCallBack gives it back.
        Game.Watch_AdsAllowed--;

        adJustFinished = true;
        isViewAd = false;
        AdColonyPanel.instance.ShutItDown();

        // Volume is 1 minus the stored setting, so a Game.BGM of 0.25 gives a volume of 0.75.
        SoundManager.Instance.BackgroundSoundSource.volume = 1 - Game.BGM;      // AdColonyフルスクリーン時にAUDIOが解除できなかったため、ここで再設定
        SoundManager.Instance.EffectSoundSource.volume = 1 - Game.EffectMusic;
    }

    /// <summary>
    /// 広告視聴後のルアプレゼント(結果)
    /// </summary>
    /// <param name="res"></param>
    private void GiveRewardResponeCallBack(LogEventResponse res)
    {
        SoundManager.Instance.PlayBackgroundSound("Area1");
        Debug.LogError("Finish");

        // Starts the ad-button cooldown that EnableDisableAdBtn measures from this time.
        Game.LastViewAds = DateTime.Now.ToString();
        EnableDisableAdBtn();

        // Each successful reward request adds one present, so a lua and a gem reward together add
        // two.
        PlayerData.numberOfPresent++;

        // プレゼントアイコンの判定
        if (PlayerData.numberOfPresent > 0)
            newPresentIcon.SetActive(true);
    }

    /// <summary>
    ///  広告視聴後のルアプレゼント(通信エラー)
    /// </summary>
    /// <param name="res"></param>
    private void ErrorGiveRewardResponeCallBack(LogEventResponse res)
    {
        // The view is given back once, so the player can watch again from the alert.
        if (adJustFinished)
        {
            // When both reward requests fail, the second error sees the flag already cleared and
            // adds no further view.
            adJustFinished = false;
            Game.Watch_AdsAllowed++;
            this.DisplayNetAlert();
        }
    }


    /// <summary>
    /// 広告視聴後処理
    /// </summary>
    /// <param name="result"></param>
    public void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a finished ad grants the reward; a skipped or failed one only logs.
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GiveReward(); // フリールア付与
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        // Cleared for every outcome so the Push* handlers accept taps again.
        isViewAd = false;
    }

    /// <summary>
    /// AdsReward用の値を取得する
    /// Get value for AdsReward
    /// </summary>
    public void GetRuwaRewardSize()
    {
            // A stored value below 1 is raised to 1, which never equals today's eight-digit
            // number, so the allowance below is reset on the first run.
            if (Game.Watch_AdsAllowedLastUpdated < 1) {
                Game.Watch_AdsAllowedLastUpdated = 1;
            }

        // With no profiles loaded, every reward, allowance and jump value keeps its current
        // setting.
        if (PlayerData.allSettingsProfiles != null) {
            for(int i = 0; i < PlayerData.allSettingsProfiles.Length; i++)
            {
                // 1回目の広告報酬のルア数　first reward for viewing ads ^Ruwa Number^
                if (PlayerData.allSettingsProfiles[i].shortCode == "WatchAdsToGetRuwaReward") {
                    RuwaToRewardforVideo = PlayerData.allSettingsProfiles [i].wholeNumber;
                }

                if(PlayerData.allSettingsProfiles[i].shortCode == "WatchAdsToGetGemReward")
                {
                    GemsToRewardforVideo = PlayerData.allSettingsProfiles [i].wholeNumber;
                }

                // 広告視聴可能回数　Number of times you can see advertisement
                if(PlayerData.allSettingsProfiles[i].shortCode == "WatchAdsAllowedOnHomeScreen")
                {
                    // The day is compared as a yyyyMMdd integer; the allowance is refilled from
                    // the profile only once per calendar day.
                    if (int.Parse(DateTime.Today.ToString ("yyyyMMdd")) != Game.Watch_AdsAllowedLastUpdated)
                    {
                        Game.Watch_AdsAllowed = PlayerData.allSettingsProfiles[i].wholeNumber;
                        Game.Watch_AdsAllowedLastUpdated = int.Parse(DateTime.Today.ToString ("yyyyMMdd"));
                    }
                }

                // TimeBetweenAdButtonShow
                if (PlayerData.allSettingsProfiles[i].shortCode == "WatchAdsTimeBetweeButtonShow")
                {
                    timeBetweenAdButton = PlayerData.allSettingsProfiles[i].wholeNumber;
                }

                if(PlayerData.allSettingsProfiles[i].shortCode == "minimumJumpEngineShoes")
                {
                    // Profile fields a to d fill jumpPower, driftSpeed, dashLength and gravity in
                    // that order when UseGSJumpData runs.
                    minimumJumpEngine[0] = PlayerData.allSettingsProfiles[i].a;
                    minimumJumpEngine[1] = PlayerData.allSettingsProfiles[i].b;
                    minimumJumpEngine[2] = PlayerData.allSettingsProfiles[i].c;
                    minimumJumpEngine[3] = PlayerData.allSettingsProfiles[i].d;
                }

                if(PlayerData.allSettingsProfiles[i].shortCode == "normalJumpEngineShoes")
                {
                    normalJumpEngine[0] = PlayerData.allSettingsProfiles[i].a;
                    normalJumpEngine[1] = PlayerData.allSettingsProfiles[i].b;
                    normalJumpEngine[2] = PlayerData.allSettingsProfiles[i].c;
                    normalJumpEngine[3] = PlayerData.allSettingsProfiles[i].d;
                }

                if (PlayerData.allSettingsProfiles[i].shortCode == "powerJumpEngineShoes")
                {
                    powerJumpEngine[0] = PlayerData.allSettingsProfiles[i].a;
                    powerJumpEngine[1] = PlayerData.allSettingsProfiles[i].b;
                    powerJumpEngine[2] = PlayerData.allSettingsProfiles[i].c;
                    powerJumpEngine[3] = PlayerData.allSettingsProfiles[i].d;
                }

                if(PlayerData.allSettingsProfiles[i].shortCode == "hipowerJumpEngineShoes")
                {
                    hipowerJumpEngine[0] = PlayerData.allSettingsProfiles[i].a;
                    hipowerJumpEngine[1] = PlayerData.allSettingsProfiles[i].b;
                    hipowerJumpEngine[2] = PlayerData.allSettingsProfiles[i].c;
                    hipowerJumpEngine[3] = PlayerData.allSettingsProfiles[i].d;
                }

                if (PlayerData.allSettingsProfiles[i].shortCode == "ultrapowerJumpEngineShoes")
                {
                    ultrapowerJumpEngine[0] = PlayerData.allSettingsProfiles[i].a;
                    ultrapowerJumpEngine[1] = PlayerData.allSettingsProfiles[i].b;
                    ultrapowerJumpEngine[2] = PlayerData.allSettingsProfiles[i].c;
                    ultrapowerJumpEngine[3] = PlayerData.allSettingsProfiles[i].d;
                }
            }
        }

    }

    public void AdColonyPanelOpen() 
    {
        if(GSConnectionTests.instance.isNet) 
        {
            // Opens the ad panel on top of the home screen when online; otherwise the alert offers
            // a retry.
            GameGui.instance.PushPanelOnTop ("AdColonyPanel");
        }
        else 
        {
            this.DisplayNetAlert();
        }
    }

    /// <summary>
    /// checks to see if the player is online 
    /// </summary>
    /// <returns><c>true</c>, if online was checked, <c>false</c> otherwise.</returns>
    public bool CheckIfOnline()
    {
        string eventKey = "CHECK_ONLINE";
        // The response arrives in the callback: without errors the ad panel opens, with errors the
        // network alert appears.
        new LogEventRequest().SetEventKey(eventKey).Send((response) => {
            GSData data = response.ScriptData;
            isOnline = !response.HasErrors;

            if (!response.HasErrors) {
                GameGui.instance.PushPanelOnTop ("AdColonyPanel");
            }

            if (response.HasErrors) { 
                // データが取得できない時もあるため、この時はオンライン接続できないようにする
                this.DisplayNetAlert();
            }
        });

        return isOnline;

    }

    /// <summary>
    /// OK retries opening the ad panel; cancel pops the top panel and then pushes the title panel.
    /// </summary>
    private void DisplayNetAlert() {
        string message = Language.Get("alert_a_fail_transmission", "UIStrings");

        AlertPanel.Show(message, ok => {
            if(ok) {
                this.AdColonyPanelOpen();
            } else {
                GameGui.instance.PopPanel();
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);

    }

    /// <summary>
    /// Coroutine that turns a button back on after the given number of seconds; it must be started
    /// with StartCoroutine to run.
    /// </summary>
    public IEnumerator ButtonTimer(float time, UIButton button)
    {
        //wait x seconds
        yield return new WaitForSeconds(time);
        //reactivate button
        button.isEnabled = true;
    }

    public void UseGSJumpData() {
        min.jumpPower = minimumJumpEngine[0];
        min.driftSpeed = minimumJumpEngine[1];
        // Convert.ToInt32 rounds to the nearest integer, with ties to even, so 2.5 becomes 2 and
        // 3.5 becomes 4.
        min.dashLength = Convert.ToInt32(minimumJumpEngine[2]);
        min.gravity = minimumJumpEngine[3];

        normal.jumpPower = normalJumpEngine[0];
        normal.driftSpeed = normalJumpEngine[1];
        normal.dashLength = Convert.ToInt32(normalJumpEngine[2]);
        normal.gravity = normalJumpEngine[3];

        power.jumpPower = powerJumpEngine[0];
        power.driftSpeed = powerJumpEngine[1];
        power.dashLength = Convert.ToInt32(powerJumpEngine[2]);
        power.gravity = powerJumpEngine[3];

        hipower.jumpPower = hipowerJumpEngine[0];
        hipower.driftSpeed = hipowerJumpEngine[1];
        hipower.dashLength = Convert.ToInt32(hipowerJumpEngine[2]);
        hipower.gravity = hipowerJumpEngine[3];

        ultra.jumpPower = ultrapowerJumpEngine[0];
        ultra.driftSpeed = ultrapowerJumpEngine[1];
        ultra.dashLength = Convert.ToInt32(ultrapowerJumpEngine[2]);
        ultra.gravity = ultrapowerJumpEngine[3];
    }


//NOAH
    public void SetOfferWebViewOrientation(Noah.Orientation orientation)
    {
        // Does nothing when no Noah instance exists.
        if (Noah.Instance == null)
        {
            return;
        }

        Noah.Instance.SetOfferWebViewOrientation(orientation);
    }

    public void showNoahOffer()
    {
        // Forces landscape for the offer web view before requesting offers for the player's GUID.
        SetOfferWebViewOrientation(Noah.Orientation.LANDSCAPE);
        Noah.Instance.OfferGlobalOrientation(GSConnectionTests.instance.guid, callbackForOffer);
    }

    void callbackForOffer(Hashtable hashtable)
    {
        Debug.Log("callbackForOffer " + hashtable["result"].ToString());
    }

    void ShowRewardViewCallBack(Hashtable hashtable)
    {
        // A null result is ignored, before any "result" lookup.
        if (hashtable == null)
        {
            return;
        }
    
        string resultCode = hashtable["result"].ToString();
    
        Debug.Log("Result of Show Reward View Call Back " + resultCode);
        // The result code is parsed as an int, so a non-numeric value throws a FormatException;
        // each listed state takes no action beyond the log above.
        switch (Noah.ConvertResultState(int.Parse(resultCode)))
        {
            case Noah.ResultState.NO_PRESENT:
                break;
    
            case Noah.ResultState.SUCCESS:
                break;
    
            case Noah.ResultState.CLIENT_ERROR:
                break;
        }            
    }
}
