/*
 * Runs the title screen. When it shows, it turns the transfer buttons on, shows a banner, pushes
 * the connecting sub-panel and starts auto login. It then re-sends stage results, collection
 * unlocks and a score-attack score that were saved in PlayerPrefs while offline. A successful
 * login sends a LOGIN_CHECK event, and its result either loads player data and pushes the ready
 * sub-panel or asks for an update. Button handlers read GSConnectionTests.instance.isNet and
 * either move on or show an alert that retries or reruns PanelWillShow. While showing, Update
 * plays the intro movie after 30 idle seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Responses;

public class TitleUIState : AnimatedPanel
{
	#region Singleton

	private static TitleUIState _instance;

	public static TitleUIState instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// The first Awake claims _instance; any later instance only logs an error and leaves the first
	/// one in place.
	/// </summary>
	private void Awake()
	{
		if (_instance != null)
		{
			Debug.LogError("Multiple Game Instances Exist.");
		}
		else
		{
			_instance = this;
		}
	}

	#endregion

	#region Serialized Fields

	[SerializeField]
	private PanelController connectingPanel;
	[SerializeField]
	private PanelController readyPanel;
	[SerializeField]
	private UIButton transferCode;
	[SerializeField]
	private UIButton transferLogin;

	#endregion

	public Transform rootUI;
	/// <summary>
	/// Panel prefabs that LoadAllRemainingGameObject clones under rootUI when GameGui has no panel
	/// with the same name.
	/// </summary>
	public List<GameObject> listObj = new List<GameObject>();
	/// <summary>
	/// Seconds of showing left before the intro movie plays; set back to 30 after each play and on
	/// each PanelWillShow.
	/// </summary>
	private float timeTillMovie = 30.0f;

	void Update()
	{
		if (IsShowing)
		{
			// Counts down only while IsShowing, so time spent hidden is not counted.
			timeTillMovie -= Time.deltaTime;
			if (timeTillMovie <= 0)
			{
				Game.PlayIntroMovie();
				timeTillMovie = 30.0f;
			}
		}
	}

	protected override void PanelWillShow()
	{
		transferCode.isEnabled = true;
		transferLogin.isEnabled = true;
		ShowWideBanner();
		timeTillMovie = 30.0f;

		// Go to connecting state.
		if (currentPanel != connectingPanel)
			PushPanel(connectingPanel);

		// Perform automatic login.
		DoAutoLogin();
		// The offline uploads and the score post below are sent right after login starts, without
		// waiting for the login callbacks.
		DoOfflineLevelLoad();
		LoadAllRemainingGameObject();

		// A positive SCOFFLINE holds a score saved offline; it is zeroed only when the post
		// succeeds, so each show of this panel tries again.
		if (PlayerPrefs.GetInt("SCOFFLINE") > 0)
		{
			ScoreAttack._scoreAttack = PlayerPrefs.GetInt("SCOFFLINE");
			postScoreAttack();
		}
		MMode.instance.MaintenancenMode();
	}

	void DoOfflineLevelLoad()
	{
		// A flag of 1 means a stage result is waiting; the OFFLINE keys rebuild the STAGE_END
		// payload from the values saved then.
		if (PlayerPrefs.GetInt("OFFLINEStageToUpload") == 1)
		{
			string action = "STAGE_END";
			string scriptName = "SC_REQ_DATA";
			GSRequestData eventData = new GSRequestData();
			// Each star is true only when its stored int is exactly 1.
			bool[] star = new bool[3];
			eventData.Add("area", PlayerPrefs.GetString("OFFLINEarea"));
			eventData.Add("stage", PlayerPrefs.GetString("OFFLINEstage"));
			star[0] = PlayerPrefs.GetInt("OFFLINEstar1") == 1;
			star[1] = PlayerPrefs.GetInt("OFFLINEstar2") == 1;
			star[2] = PlayerPrefs.GetInt("OFFLINEstar3") == 1;
			eventData.Add("stars", star);
			eventData.Add("playTimes", PlayerPrefs.GetInt("OFFLINEplayTimes"));
			eventData.Add("lua", PlayerPrefs.GetInt("OFFLINElua"));
			eventData.Add("exp", PlayerPrefs.GetFloat("OFFLINEexp"));
			eventData.Add("clear", PlayerPrefs.GetInt("OFFLINEclear") == 1);

			//post data
			GameClient.SendEventRequest(action, scriptName, eventData, StageEndResponeCallBack, ErrorStageEndResponeCallBack, true);
		}
	}

	void ErrorStageEndResponeCallBack(LogEventResponse res)
	{

	}

	void StageEndResponeCallBack(LogEventResponse res)
	{
		Debug.Log("Offline Stage upload worked");
		// The flag is cleared only on success, so a failed upload stays pending for the next show;
		// offline unlocks are sent only after this succeeds.
		PlayerPrefs.SetInt("OFFLINEStageToUpload", 0);
		OfflineUnlocks();
	}

	void OfflineUnlocks()
	{
		Debug.Log("Attempting offline unlocks");


		if (PlayerPrefs.GetInt("UnlocksForOffline") == 1)
		{
			// A failed request puts the counts and the flag back, so the saved unlocks go out again
			// after the next successful upload.
			int characters = PlayerPrefs.GetInt("listCharacters_count"), backgrounds = PlayerPrefs.GetInt("listBackgrounds_count"), music = PlayerPrefs.GetInt("listMusic_count");
			System.Action<LogEventResponse> keepUnlocks = (res) => {
				PlayerPrefs.SetInt("listCharacters_count", characters);
				PlayerPrefs.SetInt("listBackgrounds_count", backgrounds);
				PlayerPrefs.SetInt("listMusic_count", music);
				PlayerPrefs.SetInt("UnlocksForOffline", 1);
			};
			// One UPDATE_COLLECTION request goes out for each saved item, read by index from 0 to
			// count minus 1.
			for (int i = 0; i < PlayerPrefs.GetInt("listCharacters_count"); i++)
			{
				string action = "UPDATE_COLLECTION";
				string scriptName = "SC_REQ_DATA";
				GSRequestData eventData = new GSRequestData();

				eventData.Add("type", "Character Introduction");
				eventData.Add("item_name", PlayerPrefs.GetString("listCharacters_" + i));

				//post data
				GameClient.SendEventRequest(action, scriptName, eventData, OfflineUnlockCallBackSuccess, keepUnlocks, true);
			}
			for (int i = 0; i < PlayerPrefs.GetInt("listBackgrounds_count"); i++)
			{
				string action = "UPDATE_COLLECTION";
				string scriptName = "SC_REQ_DATA";
				GSRequestData eventData = new GSRequestData();

				eventData.Add("type", "Event Scene");
				// Backgrounds are stored as ints and sent with a prefix, e.g. a stored 3 goes out
				// as Background3.
				eventData.Add("item_name", "Background" + PlayerPrefs.GetInt("listBackgrounds_" + i));

				//post data
				GameClient.SendEventRequest(action, scriptName, eventData, OfflineUnlockCallBackSuccess, keepUnlocks, true);
			}
			for (int i = 0; i < PlayerPrefs.GetInt("listMusic_count"); i++)
			{
				string action = "UPDATE_COLLECTION";
				string scriptName = "SC_REQ_DATA";
				GSRequestData eventData = new GSRequestData();

				eventData.Add("type", "Music");
				eventData.Add("item_name", PlayerPrefs.GetString("listMusic_" + i));

				//post data
				GameClient.SendEventRequest(action, scriptName, eventData, OfflineUnlockCallBackSuccess, keepUnlocks, true);
			}

			// Counts and flag are reset right after the requests are sent, without waiting for
			// replies; keepUnlocks above sets them back when a request fails.
			PlayerPrefs.SetInt("listCharacters_count", 0);
			PlayerPrefs.SetInt("listBackgrounds_count", 0);
			PlayerPrefs.SetInt("listMusic_count", 0);
			PlayerPrefs.SetInt("UnlocksForOffline", 0);
		}
	}

	void OfflineUnlockCallBackSuccess(LogEventResponse res)
	{
		Debug.Log("Offline Worked");
	}

	protected override void PanelDidShow()
	{
		ShowWideBanner();
	}
	protected override void PanelWillHide()
	{
		base.PanelWillHide();
		// Background sound pauses and the banner closes while hiding; PanelDidHide then starts the
		// Area1 track.
		SoundManager.Instance.PauseBackgroundSound(true);
		NoahUnity.Noah.Instance.CloseBanner();
	}
	protected override void PanelDidHide()
	{
		base.PanelDidHide();
		SoundManager.Instance.PlayBackgroundSound("Area1");
	}

	public void ClickChangeScreen()
	{
		// Called before isNet is read, so it runs on both the online and offline paths.
		GSConnectionTests.instance.GrabRewardsEarly();

		if (GSConnectionTests.instance.isNet)
		{
			// An IsAgreeTerm of 0 leads to the agreement panel, an empty display name leads to
			// name confirmation, and otherwise gameplay sound stops and the home panel opens.
			if (Game.IsAgreeTerm == 0)
			{
				GameGui.instance.PushPanel("AgreementUIState");
			}
			else
			{
				if (string.IsNullOrEmpty(StaticValues._displayName))
					GameGui.instance.PushPanel("ConfirmDisplayNameUIState");
				else {
					SoundManager.Instance.continuePlayBackground = false;
					SoundManager.Instance.GameplaySoundSource.Stop();
					GameGui.instance.PushPanel("HomeUIState");
				}
			}
		}
		if (!GSConnectionTests.instance.isNet)
		{
			BusyPanel.Unblock();
			string alert = Language.Get("alert_single_fail_xfer_data", "UIStrings");
			// Both answers do the same thing: pop the ready panel and rerun PanelWillShow, which
			// restarts login.
			AlertPanel.Show(alert, delegate(bool _ok)
			{
				if (_ok)
				{
					PopPanel(readyPanel);
					PanelWillShow();
				}
				else
				{
					PopPanel(readyPanel);
					PanelWillShow();
				}
			},
			false, false);
		}
	}

	public void PushTermUIState()
	{
		if (GSConnectionTests.instance.isNet)
		{
			Application.OpenURL("http://www.title-studio.example/sp/agreement/index.html");
		}
		else
		{
			BusyPanel.Unblock();
			string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
			// OK calls this method again, which opens the page once the connection is back; cancel
			// pops the ready panel and reruns PanelWillShow. Information, DeviceTransfer and
			// LoadData use the same alert pattern.
			AlertPanel.Show(alert, delegate(bool _ok)
			{
				if (_ok)
				{
					PushTermUIState();

				}
				else
				{
					PopPanel(readyPanel);
					PanelWillShow();
				}
			},
			true, true);
		}
	}

	public void PushMovie()
	{
		Game.PlayIntroMovie();
	}

	public void Information()
	{
		if (GSConnectionTests.instance.isNet)
		{
			Application.OpenURL("http://www.title-studio.example/index.html");
		} else
		{
			BusyPanel.Unblock();
			string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
			AlertPanel.Show(alert, delegate(bool _ok)
			{
				if (_ok)
				{
					Information();

				}
				else
				{
					PopPanel(readyPanel);
					PanelWillShow();
				}
			},
			true, true);
		}
	}

	public void DeviceTransfer()
	{
		if (GSConnectionTests.instance.isNet) {
			GSConnectionTests.instance.CheckIfOnline("TransferDataUIState");
			// The button stays off until PanelWillShow turns it on again.
			transferCode.isEnabled = false;
		}

		if (!GSConnectionTests.instance.isNet) {
			BusyPanel.Unblock();
			string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
			AlertPanel.Show(alert, delegate(bool _ok) {
				if (_ok) {
					DeviceTransfer();

				} else {
					PopPanel(readyPanel);
					PanelWillShow();
				}
			},
			true, true);
		}
	}
	public void LoadData()
	{
		if (GSConnectionTests.instance.isNet) {
			GSConnectionTests.instance.CheckIfOnline("LoadDataUIState");
			transferLogin.isEnabled = false;
		}

		if (!GSConnectionTests.instance.isNet) {
			BusyPanel.Unblock();
			string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
			AlertPanel.Show(alert, delegate(bool _ok) {
				if (_ok) {
					LoadData();

				} else {
					PopPanel(readyPanel);
					PanelWillShow();
				}
			},
			true, true);
		}
	}

	public void LoadAllRemainingGameObject()
	{
		for ( int i = 0; i < listObj.Count;i++)
		{
			// Only prefabs whose name finds no panel are cloned, so repeated shows do not add
			// duplicates; the clone takes the prefab name, which is the name GetPanel is asked
			// for.
			if (GameGui.instance.GetPanel(listObj[i].name) == null)
			{
				GameObject clone = GameObject.Instantiate(listObj[i]);
				clone.name = listObj[i].name;
				clone.transform.SetParent(rootUI);
				clone.transform.position = new Vector3(0.0f,0.0f,0.0f);
				clone.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				// Registers the clone in the panels list of the GameGui component on rootUI.
				rootUI.gameObject.GetComponent<GameGui>().panels.Add(clone.GetComponent<PanelController>());
			}
		}
	}

	public void DoAutoLogin()
	{
		// Force unblock incase data transfer left it blocked
		BusyPanel.Unblock();

		if (currentPanel != connectingPanel)
			PushPanel(connectingPanel);

		// The first delegate runs on success and sends LOGIN_CHECK. On failure, an online device
		// sends LOGIN_CHECK with the NoNet error handler, and an offline one shows an alert whose
		// OK reruns PanelWillShow.
		AutoLogin.Authenticate(
            delegate
            {
				LoginCheck();
			},
            delegate
            {
				if (GSConnectionTests.instance.isNet)
				{
					LoginCheckNoNet();
				}
				if (!GSConnectionTests.instance.isNet)
				{
					BusyPanel.Unblock();
					string alert = Language.Get("alert_single_fail_xfer_data", "UIStrings");
					AlertPanel.Show(alert, delegate(bool _ok)
                    {
						if (_ok)
						{
							PanelWillShow();
						}
					},
                    false, false);
				}
			}
			
			);
	}

	private void ErrorLoginCheckResponeCallBackNoNet(LogEventResponse res)
	{
		// A LOCKED detail is only logged, and handling goes on to the authentication check.
		if(res.Errors.GetString("DETAILS") == "LOCKED")
		{
			Debug.Log("Device Temp Locked");
		}
		// First check if there's an authentication error, if so handle it properly
		if (res.Errors.GetString("authentication") == "NOTAUTHORIZED") {
			GameGui.instance.PushPanel("LoginOptionsUIState");
		} else {
			// Any other error pops the connecting panel and shows the login failure text with
			// Game.UserName filled in; either answer opens login options.
			PopPanel(connectingPanel);
			BusyPanel.Unblock();
			string str = string.Format(Language.Get("alert_a_fail_login", "UIStrings"), Game.UserName);
			AlertPanel.Show(str, delegate(bool ok)
			{
				GameGui.instance.PushPanel("LoginOptionsUIState");
			},
			false, false);
		}
	}

	/// <summary>
	/// Sends Android as the device and 10 as the version; an error shows an alert whose answer
	/// calls LoginCheck again.
	/// </summary>
	void LoginCheck()
	{
		string device = "Android";
		int version = 10;

		string action = "LOGIN_CHECK";
		string scriptName = "SC_REQ_DATA";
		GSRequestData eventData = new GSRequestData();

		eventData.Add("device", device);
		eventData.Add("version", version);
		GameClient.SendEventRequest(action, scriptName, eventData, LoginCheckResponeCallBack, ErrorLoginCheckResponeCallBack, false);
	}
	/// <summary>
	/// Sends the same request as LoginCheck, but its errors go to
	/// ErrorLoginCheckResponeCallBackNoNet, which opens login options instead of retrying.
	/// </summary>
	void LoginCheckNoNet()
	{
		string device = "Android";
		int version = 10;

		string action = "LOGIN_CHECK";
		string scriptName = "SC_REQ_DATA";
		GSRequestData eventData = new GSRequestData();

		eventData.Add("device", device);
		eventData.Add("version", version);
		GameClient.SendEventRequest(action, scriptName, eventData, LoginCheckResponeCallBack, ErrorLoginCheckResponeCallBackNoNet, false);
	}
	void GetPlayerData()
	{
		// Success pushes the ready sub-panel and plays SE_All; on failure, any answer to the alert
		// calls this method again, so it repeats until the data loads.
		PlayerData.GetPlayerData(
            delegate
            {
				PushPanel(readyPanel);
				SoundManager.Instance.PlayEffectSound("SE_All");
			},
            delegate
            {
				BusyPanel.Unblock();
				string alert = Language.Get("alert_a_fail_data", "UIStrings");
				AlertPanel.Show(alert, delegate(bool ok)
                {
					GetPlayerData();
				},
                false, false);
			}
			);
	}
	void LoginCheckResponeCallBack(LogEventResponse res)
	{
		string result = res.ScriptData.GetString("result");
		// Only OK and Update are handled; any other result leaves the current sub-panel as it is.
		if (result == "OK")
		{
			GetPlayerData();
		}
		else if (result == "Update")
		{
			BusyPanel.Unblock();
			string alert = Language.Get("alert_a_update_required", "UIStrings");
			AlertPanel.Show(alert, delegate(bool ok)
            {
				// The update URL comes from the same response and opens when the alert is
				// answered.
				string url = res.ScriptData.GetString("url");
				Application.OpenURL(url);
			},
            false,
            false);
		}
	}
	void ErrorLoginCheckResponeCallBack(LogEventResponse res)
	{
		BusyPanel.Unblock();
		string alert = Language.Get("alert_a_error_login", "UIStrings");
		AlertPanel.Show(alert, delegate(bool ok) {
			LoginCheck();
		},
		false, false);
	}

	public void postScoreAttack()
	{
		Debug.Log("Trying to post SC offline score of: " + ScoreAttack._scoreAttack);
		string action = "SC_POSTSCORE";
		// The score itself is passed as the event data, not wrapped in GSRequestData.
		GameClient.SendEventRequest(action, "SC_SCORE", ScoreAttack._scoreAttack, PostScoreResponeCallBack, ErrorPostScoreResponeCallBack, true);

	}
	void PostScoreResponeCallBack(LogEventResponse res)
	{
		// Zeroing SCOFFLINE stops PanelWillShow from posting this score again.
		PlayerPrefs.SetInt("SCOFFLINE", 0);
	}
	void ErrorPostScoreResponeCallBack(LogEventResponse res)
	{
		Debug.Log("failed to upload SC offline score");
		// Not sent again here: SCOFFLINE keeps the score, and the next show of this panel sends it
		// again.
	}
	void DisplayNetAlert()
	{
		BusyPanel.Unblock();
		string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
		AlertPanel.Show(alert, delegate(bool _ok)
		{
			// OK posts the score again; cancel pops the top GameGui panel and pushes TitleUIState
			// again.
			if (_ok)
			{
				postScoreAttack();

			}
			else
			{
				GameGui.instance.PopPanel();
				GameGui.instance.PushPanel("TitleUIState");
			}
		},
		true, true);
	}
	public void ShowWideBanner()
	{
		// Runs only while the banner plugin reports that it is connecting. The wide banner is
		// centred at the bottom edge: if GetBannerSize returns 728 wide on a 1920-wide screen, x =
		// 960 - 364 = 596.
		if (NoahUnity.Noah.Instance.IsConnecting()) {
			Vector2 bannerSize = NoahUnity.Noah.Instance.GetBannerSize(NoahUnity.Noah.BannerSize.WideBanner728x90PX_Tablet);
			NoahUnity.Noah.Instance.ShowBannerView(NoahUnity.Noah.BannerSize.WideBanner728x90PX_Tablet,
				Screen.width / 2 - (bannerSize.x / 2),
				Screen.height - (bannerSize.y),
				new NoahUnity.NoahPlugin.ShowBannerViewCallback(ShowBannerViewCallBack));
			NoahUnity.Noah.Instance.SetBannerEffect(NoahUnity.Noah.BannerEffect.Translation);
		}
	}
	void ShowBannerViewCallBack(System.Collections.Hashtable hashtable)
	{
		Debug.Log("Banner has been showin in TitleUISTate");
	}
}
