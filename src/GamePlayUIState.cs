/*
 * Runs the in-stage HUD panel. Each frame it moves the stage progress bar (or shows the score in
 * score attack), redraws the red and pink heart rows from the player's health percentages, and
 * ticks down the fill on two special-attack buttons. PanelWillShow and PanelDidShow set the HUD up
 * for the current stage, where an area+stage string containing "513", "310" or "502" marks a boss
 * stage with a boss HP bar instead of the progress bar. Death, a confirmed quit or a clear leads
 * to ShowResults, which works out three stars and experience. It then either sends a STAGE_END
 * event to GameSparks or writes the result to PlayerPrefs offline, and both paths end by pushing
 * the panel named in panelWillPushString. The static counters feed ShowResults, and its star count
 * and experience are left in static fields for other panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using MiniJSON;

public class GamePlayUIState : AnimatedPanel
{
	/// <summary>
	/// Update divides the player's x position by this to fill stageTimeBar: x = 80 with the default
	/// 160 gives 0.5. The pause-button cutoff in Update uses a literal 160, not this field.
	/// </summary>
	public float levelLength = 160;
	public UIButton startButton;
	public UIButton pauseBttton;
	public UILabel distance;
	public UIProgressBar hpBar;
	public UIProgressBar stageTimeBar;
	public UILabel scorelabel;
	public UISprite ForeSprite;

	// Lua bar
	public UILabel currencyLabel;
	// Special Attacks
	public UISprite tokuyamaBtn;
	public UISprite fukurokuBtn;
	/// <summary>
	/// Cooldown in seconds for both special buttons, and the divisor for their fill amount.
	/// </summary>
	public float timeToFu = 10.0f;
	/// <summary>
	/// This and the next two thresholds are overwritten in ShowResults by any settings profile with
	/// the matching shortCode; the values here apply only when no such profile exists.
	/// </summary>
	public float luaMinReqForStar = 0.8f;
	public float enemiesKillReqForStar = 0.8f;
	public float healthLeftReqForStar = 1.0f;

	public GameObject currencyObj;
	public GameObject tokuyamaObj;
	public GameObject fukurokuObj;

	/// <summary>
	/// Each special's button sprite is hidden by Update once its timer reports zero; using the
	/// special restarts the timer.
	/// </summary>
	CountDownTimer _tokuyamaTimer = new CountDownTimer();
	CountDownTimer _fukurokuTimer = new CountDownTimer();

	//Heart
	public GameObject[] fullHeart;
	public GameObject[] halfHeart;
	public GameObject[] pinkfullHeart;
	public GameObject[] pinkhalfHeart;
	
	/// <summary>
	/// Gates the one-time USE_OPTION request in PanelWillShow; StageEnd and ShowResultsScore set it
	/// back to true.
	/// </summary>
	bool stageStart = true;

	public PlayerController player
	{
		get
		{
			return PlayerController.instance;
		}
	}

	public GameObject playerPosition;
	/// <summary>
	/// Area and stage strings concatenated; the "513", "310" and "502" substring checks throughout
	/// the class run on this value.
	/// </summary>
	string levelArea;
	/// <summary>
	/// Camera offset saved by Continue while the camera is zeroed, and restored by NewContinue.
	/// </summary>
	public Vector3 mainCam;
	public string oldScore;
	public float BGMvolume;
	public float SFXvolume;
	public bool playedAdColony;
	/// <summary>
	/// Seconds elapsed since each special was last used; Update adds one per tick of _secondTimer.
	/// </summary>
	private float timeTokuyama = 0.0f;
	private float timeFukuroku = 0.0f;
	CountDownTimer _secondTimer = new CountDownTimer();
	
	/// <summary>
	/// Lets bossHPBar be reset to full only on the first PanelDidShow of a boss stage, so later
	/// shows keep the bar's current value.
	/// </summary>
	bool barSetOnce = false;
	public static bool isWatchAd = false;
	bool noBar = false;
	
	public static bool isStartGame;
	

	public static GamePlayUIState instance
	{
		get
		{
			return _instance;
		}
	}

	public GameObject resumeButton;
	public bool isABoss = false;
	/// <summary>
	/// Panel pushed once stage results are recorded, online or offline; PopSelf and PlayerDied
	/// switch it to the score-attack result panel.
	/// </summary>
	string panelWillPushString = "ResultUIState";
	public static bool stageIsClear = false;

	public UIProgressBar bossHPBar;

	public static int numberOfLua;
	public static int numberOfEnemies;
	public static int killEnemies;

	public GameObject blocker;
	public static int starCount;
	public static float experience;

	/// <summary>
	/// The first instance becomes the singleton; any later one only logs an error and leaves
	/// _instance unchanged.
	/// </summary>
	void Awake()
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

	static GamePlayUIState _instance;

	public bool[] currentStars;

	/// <summary>
	/// Enables specials by area. Areas other than "4" and "5" get both specials unless the stage
	/// name contains "BOSS". Area "4" gets only fukuroku outside boss stages, and area "5" gets
	/// neither. Enabled specials get elapsed time set to the full cooldown, so the fill computes 1
	/// - timeToFu/timeToFu = 0. Score attack then hides all of them regardless.
	/// </summary>
	private void ActivateAllSpecialAttack()
	{
		if (AreaUIState.currentArea != "4" && AreaUIState.currentArea != "5")
		{
			if (!IntermissionUIState._stage.Contains ("BOSS"))
			{
				tokuyamaObj.SetActive(true);
				fukurokuObj.SetActive(true);
				tokuyamaBtn.gameObject.SetActive(true);
				fukurokuBtn.gameObject.SetActive(true);
				timeFukuroku = timeToFu;
				timeTokuyama = timeToFu;
				_tokuyamaTimer.Stop();
				_fukurokuTimer.Stop();
			}
			else
			{
				tokuyamaObj.SetActive(false);
				fukurokuObj.SetActive(false);
				tokuyamaBtn.gameObject.SetActive(false);
				fukurokuBtn.gameObject.SetActive(false);
			}
		}
		else if (AreaUIState.currentArea == "4")
		{
			if (!IntermissionUIState._stage.Contains("BOSS"))
			{
				tokuyamaObj.SetActive(false);
				fukurokuObj.SetActive(true);
				tokuyamaBtn.gameObject.SetActive(false);
				fukurokuBtn.gameObject.SetActive(true);
				timeFukuroku = timeToFu;
				_fukurokuTimer.Stop();
			}
			else
			{
				tokuyamaObj.SetActive(false);
				fukurokuObj.SetActive(false);
				tokuyamaBtn.gameObject.SetActive(false);
				fukurokuBtn.gameObject.SetActive(false);
			}
		}
		else if (AreaUIState.currentArea == "5")
		{
			tokuyamaObj.SetActive(false);
			fukurokuObj.SetActive(false);
			tokuyamaBtn.gameObject.SetActive(false);
			fukurokuBtn.gameObject.SetActive(false);
		}
		
		if (PlayerController.isScoreAttack)
		{
			temporarySetButtonInactive(false);
		}
	}

	bool isMiddleQuit = false;

	/// <summary>
	/// Sets both the container objects and the button sprites to the given state, showing or hiding
	/// despite the name.
	/// </summary>
	public void temporarySetButtonInactive(bool state)
	{
		tokuyamaObj.SetActive(state);
		fukurokuObj.SetActive(state);
		tokuyamaBtn.gameObject.SetActive(state);
		fukurokuBtn.gameObject.SetActive(state);
	}

	//////////////////////////////////////////
	///
	///    GUI String things
	///
	//////////////////////////////////////////
	
	public void SetLuaLabel()
	{
		// The "00000" format pads to five digits, e.g. 42 becomes "00042".
		currencyLabel.text = PlayerData.collectedLua.ToString("00000");
	} 
	
	/// <summary>
	/// The per-second block recomputes fill as 1 - elapsed/timeToFu. With timeToFu = 10, three
	/// seconds after use gives 0.7, and the value keeps falling past zero because nothing clamps it
	/// here.
	/// </summary>
	void Update()
	{
		if (player != null)
		{
			if (!PlayerController.isScoreAttack)
			{	
				stageTimeBar.value = player.transform.position.x/levelLength;
			}
			else
			{
				// The "000000" format pads the score to six digits.
				scorelabel.text = "Score : " + ScoreAttack._scoreAttack.ToString("000000");
			}
		}
		
		
		OnAddedHPValueChanged ();
		
		OnHPValueChanged ();
		
		if (_secondTimer.isZero)
		{
			timeFukuroku += 1;
			timeTokuyama += 1;
			tokuyamaBtn.fillAmount = 1.0f - ( timeTokuyama / timeToFu );
			fukurokuBtn.fillAmount = 1.0f - ( timeFukuroku / timeToFu );
			
			_secondTimer.Restart(1);
		}
		
		if (_tokuyamaTimer.isZero)
		{
			tokuyamaBtn.gameObject.SetActive(false);
		}
		
		if (_fukurokuTimer.isZero)
		{
			fukurokuBtn.gameObject.SetActive(false);
		}
		
		// Outside the boss markers, the pause button is disabled once the player passes x = 160;
		// OnEnable re-enables it.
		if (!levelArea.Contains("513") && !levelArea.Contains("310") && !levelArea.Contains("502"))
		{
			if (player.transform.position.x > 160)
			{
				pauseBttton.isEnabled = false;
			}
		}
		
	}

	public void CreateText(int value)
	{
	}


	/// <summary>
	/// Resets per-stage HUD state before the panel appears. Both special timers restart at full
	/// cooldown with zero elapsed time. ActivateAllSpecialAttack, run only when isStartGame is set,
	/// then applies the per-area rules on top.
	/// </summary>
	protected override void PanelWillShow()
	{
		bossHPBar.gameObject.SetActive(false);
		
		// Paired with RemoveListener in PanelWillHide so repeated shows do not stack PlayerDied
		// handlers.
		player.health.OnDeath.AddListener(PlayerDied);
		SetLuaLabel();

		noBar = false;
		levelArea = IntermissionUIState._area + IntermissionUIState._stage;

		if (levelArea.Contains("513") || levelArea.Contains("310") || levelArea.Contains("502"))
		{
			noBar = true;
		}

		if (PlayerController.isScoreAttack)
		{
			stageTimeBar.gameObject.SetActive(false);
			scorelabel.gameObject.SetActive(true);
			pauseBttton.gameObject.SetActive(false);
			
			currencyObj.SetActive(false);
			
			ScoreAttack.instance.RestartTimers();
		}
		else
		{
			if (!noBar)
			{
				stageTimeBar.gameObject.SetActive(true);
				stageTimeBar.value = 0;
			}
			scorelabel.gameObject.SetActive(false);
			
			pauseBttton.gameObject.SetActive(true);
	
			currencyObj.SetActive(true);
		}


		Game._isPause = false;
		PlayerController.instance.Unpause();

		isMiddleQuit = false;

		tokuyamaBtn.gameObject.SetActive(true);
		timeFukuroku = 0.0f;
		fukurokuBtn.gameObject.SetActive(true);
		timeTokuyama = 0.0f;
		_tokuyamaTimer.Start(timeToFu);
		_fukurokuTimer.Start(timeToFu);
		_secondTimer.Start(1);
		isWatchAd = false;

		if (isStartGame)
		{
			ActivateAllSpecialAttack();
		}
		
		// When any option is active, the name from Game.GetOptionName is reported as used and
		// cleared locally, and Game.Options is recomputed. Clearing stageStart stops this from
		// repeating until a stage ends.
		if (Game.Options != 0 && stageStart)
		{
			GSRequestData data = new GSRequestData();
			string eventKey = "SC_REQ_DATA";
			string strOption = Game.GetOptionName(Game.Options);
			data.Add ("category", "options");
			data.Add ("name", strOption);
			
			PlayerData.metaOptions.SetOptionByName(strOption, 0);
			Game.Options = PlayerData.metaOptions.GetActiveOptions();
			
			string request = "USE_OPTION";
			
			GameClient.SendEventRequest(request, eventKey, data, false);
			stageStart = false;
		}
	}

	/// <summary>
	/// Score attack always plays the "Area1" track. Other stages build the key from the area, e.g.
	/// area "2" gives "Area2", but boss stages skip it and play "BOSS" instead.
	/// </summary>
	protected override void PanelDidShow()
	{
		base.PanelDidShow();

		// Sound
		if (PlayerController.isScoreAttack)
		{
			SoundManager.Instance.PlayBackgroundSound("Area1");
		}
		else
		{
			string bgmKey = "Area" + AreaUIState.currentArea;
			if (!levelArea.Contains("513") && !levelArea.Contains("310") && !levelArea.Contains("502"))
			{				
				SoundManager.Instance.PlayBackgroundSound(bgmKey);
			}
		}

		TouchControls.enabled = true;

		// Recomputed here as well, so the boss check reflects the current intermission selection.
		levelArea = IntermissionUIState._area + IntermissionUIState._stage;

		if (levelArea.Contains("513") || levelArea.Contains("310") || levelArea.Contains("502"))
		{
			isABoss = true;
			bossHPBar.gameObject.SetActive(true);
			stageTimeBar.gameObject.SetActive(false);
			string bgmKey = "BOSS";
			SoundManager.Instance.PlayBackgroundSound(bgmKey);
			if (!barSetOnce)
			{
				bossHPBar.value = 1;
				barSetOnce = true;
			}
		}
	}

	protected override void PanelWillHide()
	{
		player.health.OnDeath.RemoveListener(PlayerDied);
		SoundManager.Instance.PauseBackgroundSound(true);

		TouchControls.enabled = false;

		stageTimeBar.gameObject.SetActive(false);
	}

	protected override void PanelDidHide()
	{
		base.PanelDidHide();
	}
	
	/// <summary>
	/// Freezes time 0.1 s after the quit alert opens. Confirming zeroes the player's health so
	/// ShowResults treats the run as failed: only previously earned stars are kept and lua and
	/// experience are sent as 0. isMiddleQuit also forces experience to 0. Cancelling unpauses and
	/// restores time scale.
	/// </summary>
	public void PopSelf()
	{
		StartCoroutine(DelayThenFreeze(0.1f));
		string quit = Language.Get("alert_q_exit", "UIStrings");
		AlertPanel.ShowWithShop(string.Empty, quit, (bool ok) =>
		{
			if (ok)
			{
				isMiddleQuit = true;
				RestoreTime();
				LevelSpawnBuilder.levelTime = 0;
				PlayerController.instance.health.currentHealth = 0;
				panelWillPushString = "ResultUIState";
				if (PlayerController.isScoreAttack)
				{
					panelWillPushString = "ScoreAttackResultUIState";
				}
				ShowResults();
			}
			else
			{
				Game._isPause = false;
				RestoreTime();
			}
		}, true, true);
	}
	/// <summary>
	/// Ignored while paused. Otherwise it flags the attack for TokuyamaSpecial, restarts the
	/// cooldown from zero elapsed and lets the attack hit bosses.
	/// </summary>
	public void voidTokuyamaSpecial()
	{
		if (!Game._isPause)
		{
			TokuyamaSpecial.willAttack = true;
			tokuyamaBtn.gameObject.SetActive(true);
			timeTokuyama = 0.0f;
			_tokuyamaTimer.Restart(timeToFu);
			TokuyamaSpecial.canAttackBoss = true;
		}
		
	}

	/// <summary>
	/// Ignored while paused; otherwise it flags the attack and restarts the fukuroku cooldown from
	/// zero elapsed.
	/// </summary>
	public void voidFukurokuSpecial()
	{
		if (!Game._isPause)
		{
			FukurokuSpecial.willAttack = true;
			fukurokuBtn.gameObject.SetActive(true);
			timeFukuroku = 0.0f;
			_fukurokuTimer.Restart(timeToFu);
		}
		
	}

	//HP (RED) Heart
	public void OnHPValueChanged()
	{
		float healthPercent = player.health.normalHealthPercent * 10;
		int fullHealth = ( int )healthPercent;
		float fraction = healthPercent - fullHealth;
		
		for (int i = 0 ; i < fullHeart.Length; i++) 
		{
			halfHeart[i].SetActive(false);
			if (i < fullHealth)
			{
				fullHeart[i].SetActive(true);
			}
			else
			{
				fullHeart[i].SetActive(false);
			}
		}
		if (fraction > 0)
		{
			halfHeart[fullHealth].SetActive(true);
		}
	}

	//Added HP (PINK) Heart
	public void OnAddedHPValueChanged() 
	{
		float healthPercent = player.health.addedHealthPercent * 10;
		int fullHealth = ( int )healthPercent;
		float fraction = healthPercent - fullHealth;
		
		for (int i = 0 ; i < pinkfullHeart.Length; i++) 
		{
			pinkhalfHeart[i].SetActive(false);
			if (i < fullHealth)
			{
				pinkfullHeart[i].SetActive(true);
			}
			else
			{
				pinkfullHeart[i].SetActive(false);
			}
		}
		if (fraction > 0)
		{
			pinkhalfHeart[fullHealth].SetActive(true);
		}
	}

	public void ChangeBossHPPosition(float y)
	{
	}

	/// <summary>
	/// Score attack goes straight to its result panel and resets difficulty. Otherwise the continue
	/// panel is pushed when online; offline, an alert offers continue (OK) or the title screen.
	/// </summary>
	public void PlayerDied()
	{
		Game._isPause = true;

		if (PlayerController.isScoreAttack)
		{
			ShowResultsScore();
			panelWillPushString = "ScoreAttackResultUIState";
			ScoreAttack.difficultyLevel = 0;
		}
		else
		{
			BusyPanel.Block();
			if (GSConnectionTests.instance.isNet)
			{
				BusyPanel.Unblock();
				GameGui.instance.PushPanel("ContinuteUIState");
			}
			else
			{
				BusyPanel.Unblock();
				string fail = Language.Get("alert_a_fail_transmission", "UIStrings");
				AlertPanel.Show(fail, (bool ok) =>
				{						
					if (ok)
					{
						GameGui.instance.PushPanel("ContinuteUIState");
					}
					else
					{
						GameGui.instance.PushPanel("TitleUIState");
					}
				}, true, true);
			}
		}
	}

	/// <summary>
	/// Revives the player and shows the resume button. Position keeps x and z but sets y to 1.5,
	/// and stage "310" also moves back 3 units in x. The camera offset is saved and zeroed, and the
	/// game stays paused until NewContinue undoes this.
	/// </summary>
	public void Continue()
	{
		// Revive
		player.health.FullHeal();
		player.Unpause();

		resumeButton = transform.FindChild("Btn_Start").gameObject;
		resumeButton.SetActive(true);

		// Move Player
		playerPosition = GameObject.Find("Player");
		// Same object as playerPosition, so the reads below use its current position.
		GameObject playerRef = playerPosition;

		player.StopDash();

		playerPosition.transform.position = new Vector3(playerRef.transform.position.x, 1.5f, playerRef.transform.position.z);

		if (levelArea.Contains("310"))
		{
			GameObject car = GameObject.Find("citadel0");
			playerPosition.transform.position = new Vector3(playerRef.transform.position.x - 3, 1.5f, playerRef.transform.position.z);
		}

		mainCam = CameraFollower.instance.offset;
		CameraFollower.instance.offset = new Vector3(0, 0, 0);

		instance.temporarySetButtonInactive(false);
		Game._isPause = true;
		player.animator.Play("Idle");
		player.Jump();
	}

	/// <summary>
	/// Stage clear path: zeroes the spawn timer and always uses the normal result panel.
	/// </summary>
	public void ShowClear()
	{
		LevelSpawnBuilder.levelTime = 0;
		panelWillPushString = "ResultUIState";
		ShowResults();
	}

	/// <summary>
	/// Star slots: 0 is health, 1 is kills, 2 is lua. Any star already set in
	/// IntermissionUIState.currentStars is kept, and a failed run keeps only those. Health allows
	/// 0.01 slack, so 0.99 meets 1.0. Collecting 40 of 50 lua gives 0.8, meeting 0.8.
	/// </summary>
	public void ShowResults()
	{
		for (int i = 0; i < PlayerData.allSettingsProfiles.Length; i++)
		{
			if (PlayerData.allSettingsProfiles[i].shortCode == "LuaRequirementsToGetStar")
			{
				luaMinReqForStar = PlayerData.allSettingsProfiles[i].decimalNumber;
			}
			if (PlayerData.allSettingsProfiles[i].shortCode == "KillingRequirementsToGetStar")
			{
				enemiesKillReqForStar = PlayerData.allSettingsProfiles[i].decimalNumber;
			}
			if (PlayerData.allSettingsProfiles[i].shortCode == "HealthRequirementsToGetStar")
			{
				healthLeftReqForStar = PlayerData.allSettingsProfiles[i].decimalNumber;
			}

			temporarySetButtonInactive(false);
		}

		var isClear = !player.health.IsDead;

		currentStars = new bool[3];

		if (isClear)
		{
			if (player.health.normalHealthPercent >= healthLeftReqForStar - 0.01f || IntermissionUIState.currentStars[0])
			{
				currentStars[0] = true;
			}

			// With no lua in the stage the lua star is met and no lua is counted as collected; the
			// count is set to 1 so the division below is not 0/0, which gives NaN.
			if (numberOfLua == 0)
			{
				currentStars[2] = true;
				numberOfLua = 1;
			}

			if ((float)PlayerData.collectedLua / (float)numberOfLua >= luaMinReqForStar || IntermissionUIState.currentStars[2])
			{
				currentStars[2] = true;
			}

			// With zero enemies this divides by zero and gives NaN or infinity; the check below
			// replaces it with 1 so the kill star is met.
			float killPercentage = (float)killEnemies / (float)numberOfEnemies;

			if (numberOfEnemies == 0)
			{
				killPercentage = 1;
			}

			if (killPercentage >= enemiesKillReqForStar || IntermissionUIState.currentStars[1])
			{
				currentStars[1] = true;
			}
		}
		else
		{
			currentStars[0] = false;
			currentStars[1] = false;
			currentStars[2] = false;

			if (IntermissionUIState.currentStars[0])
			{
				currentStars[0] = true;
			}
			if (IntermissionUIState.currentStars[1])
			{
				currentStars[1] = true;
			}
			if (IntermissionUIState.currentStars[2])
			{
				currentStars[2] = true;
			}
		}		
		
		starCount = GetStar(currentStars);

		if (isMiddleQuit)
		{
			experience = 0;
		}
		else
		{
			// Score attack is scored as area 3; any other area string must parse as an integer.
			if (IntermissionUIState._area == "Score Attack")
			{
				experience = GetExperience(3, IntermissionUIState._stage, PlayerData.stagePlayTimes);
			}
			else
			{
				experience = GetExperience(int.Parse(IntermissionUIState._area), IntermissionUIState._stage, PlayerData.stagePlayTimes);
			}
		}

		temporarySetButtonInactive(false);
		
		// The online path sends STAGE_END, and the offline path stores the same fields locally.
		if (GSConnectionTests.instance.isNet)
		{
			StageEnd(currentStars, experience);
		}
		else
		{
			Debug.Log("No Net OPTIONS");
			OfflineStageEnd(currentStars, experience);
		}
	}
		
	/// <summary>
	/// Writes the same values StageEnd would send under OFFLINE-prefixed PlayerPrefs keys.
	/// OFFLINEStageToUpload is set to 1, and the stored play count is incremented.
	/// </summary>
	private void OfflineStageEnd (bool[] currentStars, float _experience)
	{
		bool star1 = currentStars[0];
		bool star2 = currentStars[1];
		bool star3 = currentStars[2];

		PlayerPrefs.SetInt("OFFLINEStageToUpload", 1);
		PlayerPrefs.SetString("OFFLINEarea", IntermissionUIState._area);
		PlayerPrefs.SetString("OFFLINEstage", IntermissionUIState._stage);
		PlayerPrefs.SetInt("OFFLINEstar1", star1 ? 1 : 0);
		PlayerPrefs.SetInt("OFFLINEstar2", star2 ? 1 : 0);
		PlayerPrefs.SetInt("OFFLINEstar3", star3 ? 1 : 0);
		PlayerPrefs.SetInt("OFFLINEplayTimes", PlayerData.stagePlayTimes + 1);
		PlayerPrefs.SetInt("OFFLINEisDead", player.health.IsDead ? 1 : 0);
		
		if(player.health.IsDead)
		{
			PlayerPrefs.SetInt("OFFLINElua", 0);
			PlayerPrefs.SetInt("OFFLINEexp", 0);
			if (!stageIsClear)
			{
				PlayerPrefs.SetInt("OFFLINEclear", 0);
			}
			else
			{
				PlayerPrefs.SetInt("OFFLINEclear", 1);
			}
		}
		else
		{
			PlayerPrefs.SetInt("OFFLINElua", PlayerData.collectedLua);
			PlayerPrefs.SetFloat("OFFLINEexp", _experience);
			PlayerPrefs.SetInt("OFFLINEclear", 1);
		}
			
		Debug.Log("Managed to finish offline data record");
		OfflineStageEndPretendResponse();
	}
	
	/// <summary>
	/// Applies the rewards locally as the STAGE_END success callback would, then pushes the result
	/// panel.
	/// </summary>
	private void OfflineStageEndPretendResponse()
	{
		Game.Lua += PlayerData.collectedLua;
		PlayerData.currentStage = null;
		Game.Experience += experience;		
		
		GameGui.instance.PushPanel(panelWillPushString);
	}
		
	private void ShowResultsScore()
	{	
		stageStart = true;
		GameGui.instance.PushPanel("ScoreAttackResultUIState");
	}

	/// <summary>
	/// Base quarter plus a quarter per star: 2 stars with max 100 gives 25 + 50 = 75.
	/// </summary>
	private float GetExperience(int _starsCount, int maxExperience)
	{
		return 0.25f * maxExperience + _starsCount * 0.25f * maxExperience;
	}

	/// <summary>
	/// BOSS stages give 100 on first play and 50 afterwards. Areas 1–5 give 30, 35, 40, 45 and 50
	/// regardless of play count, and any other area gives 0.
	/// </summary>
	private float GetExperience(int _area, string _stage, int _playTimes)
	{
		float exp = 0f;
		if (_stage == "BOSS")
		{
			exp = getExpByKey(_playTimes, 100, 50, 50);
		}
		else
		{
			switch (_area)
			{
				case 1:			
					exp = getExpByKey(_playTimes, 30, 30, 30);
					break;
				case 2:			
					exp = getExpByKey(_playTimes, 35, 35, 35);
					break;
				case 3:			
					exp = getExpByKey(_playTimes, 40, 40, 40);
					break;
				case 4:			
					exp = getExpByKey(_playTimes, 45, 45, 45);
					break;
				case 5:			
					exp = getExpByKey(_playTimes, 50, 50, 50);
					break;
				default:			
					break;
			}
		}
		return exp;
	}
	
	/// <summary>
	/// Play count of 11 or more uses greaterThanTen, 2–10 uses secondToTen, and anything lower,
	/// including 0 and negatives, uses firstClearKey.
	/// </summary>
	private float getExpByKey (int playTimes, int firstClearKey, int secondToTen, int greaterThanTen)
	{
		int expKey = 0;
		if (playTimes >= 11)
		{
			expKey = greaterThanTen;
		}
		else if (playTimes >= 2)
		{
			expKey = secondToTen;		
		}
		else
		{
			expKey = firstClearKey;
		}
		return expKey;
	}

	/// <summary>
	/// Counts the true values among the first three entries; the array needs at least three.
	/// </summary>
	private int GetStar(bool[] stars)
	{
		int starCount = 0;
		if (stars[0])
		{
			starCount++;
		}
		if (stars[1])
		{
			starCount++;
		}
		if (stars[2])
		{
			starCount++;
		}
		return starCount;
	}

	/// <summary>
	/// A dead player sends lua and exp as 0, with clear taken from stageIsClear; otherwise clear is
	/// true. Success adds rewards, pushes the result panel, rebuilds PlayerData.allStages from the
	/// response's "stages" list and refreshes player data. On failure, OK retries using the
	/// currentStars and experience fields rather than these parameters; cancel goes to the title.
	/// </summary>
	public void StageEnd(bool[] _stars, float _experience)
	{
		string requestEvent = "STAGE_END";
		string eventKey = "SC_REQ_DATA";
		var data = new GSRequestData();
		data.Add("area", IntermissionUIState._area);
		data.Add("stage", IntermissionUIState._stage);
		data.Add("stars", _stars);
		data.Add("playTimes", PlayerData.stagePlayTimes + 1);
		
		if (player.health.IsDead)
		{
			data.Add("lua", 0);
			data.Add("exp", 0);
			if (!stageIsClear)
			{
				data.Add("clear", false);
			}
			else
			{
				data.Add("clear", true);
			}
		}
		else
		{
			data.Add("lua", PlayerData.collectedLua);
			data.Add("exp", _experience);
			data.Add("clear", true);
		}

		GameClient.SendEventRequest(
			requestEvent, 
			eventKey, 
			data,
			(LogEventResponse res) => {
			Game.Lua += PlayerData.collectedLua;
			PlayerData.currentStage = null;
			Game.Experience += experience;

			// Show Clear Panel
			GameGui.instance.PushPanel(panelWillPushString);
			// Data
			
			GSData ScriptData = res.ScriptData;
			var stagesMetadataList = ScriptData.GetObjectList("stages").ToArray();
			var stagesMetadataArray = LoadStagesMetadatas(stagesMetadataList);
			PlayerData.allStages = stagesMetadataArray.Select(m => new Stage(m)).ToArray();

			PlayerData.GetPlayerData(GotData, NoData);
		},
		(LogEventResponse res) =>
		{
			string fail = Language.Get("alert_a_fail_transmission", "UIStrings");
			AlertPanel.Show(fail, (bool ok) =>
			{		
				if (ok)
				{
					StageEnd(currentStars, experience);
				}
				else
				{
					GameGui.instance.PushPanel("TitleUIState");
				}
			}, true, true);
		},
		true);
		// Runs right after the request is sent, without waiting for either callback.
		stageStart = true;

	}

	// Get StagesMetadata form list.
	private static StagesMetadata[] LoadStagesMetadatas(IList<object> list)
	{
		var dicts = list.Cast<IDictionary<string, object>>();
		var results = dicts.Select(dict => new StagesMetadata(dict)).ToArray();
		return results;
	}

	public void pause()
	{
		startButton.gameObject.SetActive(true);
		Game._isPause = true;
	}

	/// <summary>
	/// Resuming through this path goes through Continue, so it revives and repositions the player
	/// as well.
	/// </summary>
	public void unpause()
	{
		startButton.gameObject.SetActive(false);
		Continue();
	}

	/// <summary>
	/// Second half of a continue: hides the resume button, restores the saved camera offset, heals
	/// and re-applies the per-area special rules. After an ad, volumes are restored as 1 minus the
	/// stored BGM and effect settings.
	/// </summary>
	public void NewContinue()
	{
		resumeButton.gameObject.SetActive(false);
		Game._isPause = false;
		CameraFollower.instance.offset = mainCam;
		player.health.FullHeal();

		ActivateAllSpecialAttack();


		if (playedAdColony)
		{
			playedAdColony = false;
			SoundManager.Instance.BackgroundSoundSource.volume = 1 - Game.BGM;
			SoundManager.Instance.EffectSoundSource.volume = 1 - Game.EffectMusic;
			Game._isPause = false;
			Debug.Log("Restoring sound @ : BGM SFX" + SoundManager.Instance.BackgroundSoundSource.volume + SoundManager.Instance.EffectSoundSource.volume);
		}
		
	}
	
	/// <summary>
	/// Re-enables the pause button that Update disables past x = 160, and in score attack fetches
	/// the saved best score.
	/// </summary>
	void OnEnable()
	{
		pauseBttton.isEnabled = true;
		
		if (PlayerController.isScoreAttack)
		{
			getOldScore();
		}
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so the wait happens before timeScale drops to 0;
	/// RestoreTime sets it back to 1.
	/// </summary>
	public IEnumerator DelayThenFreeze (float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		Game._isPause = true;
		Time.timeScale = 0;
	}
	
	private void RestoreTime()
	{
		Time.timeScale = 1;
	}

	/// <summary>
	/// Reads the player's SCORE_ATTACK leaderboard entry and keeps SC_SCORE as a string. An error
	/// response or a missing key leaves oldScore unchanged.
	/// </summary>
	void getOldScore ()
	{
		List<string> leaderboards = new List<string>();
		leaderboards.Add ("SCORE_ATTACK");
		new GetLeaderboardEntriesRequest ().SetLeaderboards (leaderboards).Send ((response) => {
			if (!response.HasErrors){
				string scoreboard = response.BaseData.GetObject("SCORE_ATTACK").JSON;
				IDictionary<string, object> json = Json.Deserialize(scoreboard) as IDictionary<string, object>;
				if (json.ContainsKey("SC_SCORE"))
			    {
					oldScore = json["SC_SCORE"].ToString ();
				}
			}
		});
	}
	
	/// <summary>
	/// Empty callbacks handed to PlayerData.GetPlayerData in StageEnd, so that call's outcome
	/// triggers nothing here.
	/// </summary>
	private void GotData() {
	}
	
	private void NoData() {
	}
}
