/*
 * Runs the story scenes shown before and after a stage, then hands off to gameplay or the area
 * menu. PanelDidShow reads the static stage fields to choose a route. A before-stage visit first
 * sends a STAGE_START event, and its response callback starts the Intermission coroutine. An
 * after-stage visit starts Intermission directly, and for the final area it picks one of three
 * endings from the star ratio. Intermission plays scenario rows through DialogPanel and collects
 * the characters, backgrounds and music those rows unlock. It reports them to the server, and also
 * to PlayerPrefs when offline, then either spawns the player or opens the next panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;

public class IntermissionUIState : AnimatedPanel
{
    [SerializeField] private UIButton startButton;
    [SerializeField] private GameObject
        mainBG;

    /// <summary>
    /// True means the scene plays before the stage. It selects the B or A suffix of scenario keys,
    /// and whether Intermission ends by spawning the player or by leaving for another panel.
    /// </summary>
    public static bool _before;
    /// <summary>
    /// Area identifier as text, converted with Convert.ToInt32 for scenario keys; the value "Score
    /// Attack" bypasses the scenario entirely.
    /// </summary>
    public static string _area;
    /// <summary>
    /// Used verbatim in scenario keys and in the STAGE_START event; in area 5 it is matched by
    /// substring ("02", "13").
    /// </summary>
    public static string _stage;
    public static string _scene;
    /// <summary>
    /// Sent as the stamina value of the STAGE_START event.
    /// </summary>
    public static int _stamina;
    public static int _exp;
    /// <summary>
    /// Copied into GamePlayUIState.stageIsClear when StartGame runs.
    /// </summary>
    public static bool _clear;
    public static bool[] currentStars;
    /// <summary>
    /// Together with an END stage, sends the after-scene to ClearGamePanel instead of AreaUIState.
    /// </summary>
    public static bool isFinal;
    public GameObject playerPrefab;

     /// <summary>
     /// Filled during Intermission and reported as "Character Introduction" items; it can hold
     /// duplicates, and each one is sent as its own event.
     /// </summary>
     private List<string> listCharacters = new List<string>();
	 /// <summary>
	 /// Background indexes shown during Intermission, reported as "Event Scene" items named
	 /// "Background" plus the index.
	 /// </summary>
	 private List<int> listBackgrounds = new List<int>();
     /// <summary>
     /// Reported as "Music" items; unlike the two lists above it is not cleared in PanelWillShow,
     /// so entries from earlier intermissions on this instance are reported again.
     /// </summary>
     private List<string> listMusic = new List<string>();

     public GameObject goalPrefab;
     public GameObject mainCamera;
     public GameObject player;
    /// <summary>
    /// Set by starPercent: the fraction of story stars earned, where 1 means all of them.
    /// </summary>
    public float totalStarPercent;

    public static bool canShoot= true;
    /// <summary>
    /// Shortcut to the PlayerController singleton, used by StartGame.
    /// </summary>
    public PlayerController user
    {
        get
        {
            return PlayerController.instance;
        }
    }

    /// <summary>
    /// Empties the unlock lists for this visit, hides the start button until a route shows it, and
    /// pauses the game.
    /// </summary>
    protected override void PanelWillShow()
    {
    	  listCharacters.Clear();
    	  listBackgrounds.Clear();
           startButton.gameObject.SetActive(false);
         Game._isPause = true;
         SoundManager.Instance.EffectSoundSource.gameObject.SetActive (true);

    }

    /// <summary>
    /// Counts earned stars on every stage whose scene is not "ScoreAttack" and divides by three
    /// stars per stage, with one stage taken off the total. Example: 10 stages and 14 such stars
    /// give 14 / (9 * 3) ≈ 0.52.
    /// </summary>
    private void starPercent(){
        float starCount = 0;
        for (var i = 0; i < PlayerData.allStages.Length; i++)
        {
            foreach (bool star in PlayerData.allStages[i].stars)
            {
                if(star && PlayerData.allStages[i].scene != "ScoreAttack"){
                     starCount ++;
                }
                
            }

        }
        totalStarPercent = starCount/((PlayerData.allStages.Length-1) * 3);
    }

    /// <summary>
    /// With no current stage, a before-scene goes through StageStart and the server, while an
    /// after-scene plays at once. With a current stage, score attack goes through StageStart and
    /// any other area waits for the level load and shows the start button.
    /// </summary>
    protected override void PanelDidShow()
    {
	   	base.PanelDidShow();
    	if (PlayerData.currentStage == null)
        {
            if (_before)
            {
                StageStart();
            }
            else
            {
                SoundManager.Instance.PlayBackgroundSound("NormalEnd");
                // The area 3 boss, and area 5 stages containing "02", play a fixed scenario stage
                // ("10" or "02") in place of the stage name.
                if (_area == "3" && _stage == "BOSS")
                {
                    StartCoroutine(Intermission(Convert.ToInt32(_area), "10", _before));
                }
                else if(_area == "5" && _stage.Contains("02"))
                {
                    StartCoroutine(Intermission(Convert.ToInt32(_area), "02", _before));
                }
                else if (_area == "5" && _stage.Contains("13"))
                {
                    // On the final story stage the star ratio picks the ending: below 0.5 plays
                    // END0, from 0.5 to below 1 plays END1, and 1 or more plays END2. The ranges
                    // do not overlap, so at most one branch runs; for example, 0.52 plays END1
                    // with NormalEnd music.
                    starPercent();
                    Debug.Log("starPercent() : "+totalStarPercent);
                    if(totalStarPercent < 0.5f){
                        SoundManager.Instance.PlayBackgroundSound("BadEnd");
                        Debug.Log("Play bad end");
                        StartCoroutine(Intermission(Convert.ToInt32(_area), "END0", _before));  
                    }
             if(totalStarPercent < 1 && totalStarPercent >= 0.5f){
                        SoundManager.Instance.PlayBackgroundSound("NormalEnd");
                        Debug.Log("Play normal end");
                            StartCoroutine(Intermission(Convert.ToInt32(_area), "END1", _before)); 
                    }
                    if(totalStarPercent >= 1){
                        SoundManager.Instance.PlayBackgroundSound("HappyEnd");
                        Debug.Log("Play happy end");
                        StartCoroutine(Intermission(Convert.ToInt32(_area), "END2", _before));
                    }
                }
                else
                {
                    StartCoroutine(Intermission(Convert.ToInt32(_area), _stage,  _before));
                }
            }
        }
        else
        {
            if (_area == "Score Attack")
            {
                StageStart();
                

            }
            else
            {
                StartCoroutine(IEStart());
            }
        }
	}

	/// <summary>
	/// Polls each frame until LevelLoader finishes, so the player is spawned only after the load
	/// completes, then shows the start button and hides the backdrop.
	/// </summary>
	private IEnumerator IEStart(){

		while (LevelLoader.IsLoading) {
			yield return null;
		}
		Instantiate(playerPrefab);
		startButton.gameObject.SetActive (true);
		mainBG.gameObject.SetActive (false);
	}

	protected override void PanelWillHide() {
		base.PanelWillHide ();
	}
	protected override void PanelDidHide() {
		base.PanelDidHide ();
	}

	/// <summary>
	/// Resets the Lua and enemy counters and moves the goal, camera and player to fixed start
	/// positions. It then flags the game as started, pushes GamePlayUIState, unpauses, cancels any
	/// dash, makes the player jump and clears ResultUIState.isClear.
	/// </summary>
	public void StartGame() {
        if (PlayerController.isScoreAttack)
        {
            SoundManager.Instance.PlayBackgroundSound("Area1");
        }
        else
        {
        }
        GamePlayUIState.numberOfLua = 0;
        GamePlayUIState.numberOfEnemies = GamePlayUIState.killEnemies = 0;
        // GameObject.Find returns null when no active object has that name, and each repositioning
        // is skipped in that case.
        goalPrefab = GameObject.Find("GoalObject");
        if(goalPrefab != null)
        {
            goalPrefab.transform.position = new Vector3(165f, 1.2f, 0f);
        }

        mainCamera = GameObject.Find("Main Camera");
        if (mainCamera != null)
        {
            mainCamera.transform.position = new Vector3(-5f, 1f, -10f);
        }

        player = GameObject.Find("Player");
        if (player != null)
        {
            player.transform.position = new Vector3(-5f, 1.5f, 0f);
        }

        SoundManager.Instance.PlayEffectSound("Button");
        SoundManager.Instance.EffectSoundSource.gameObject.SetActive (true);
        GamePlayUIState.isStartGame = true;
        GamePlayUIState.stageIsClear = _clear;
		GameGui.instance.PushPanel("GamePlayUIState");
		PlayerController.instance.Unpause ();
    	user.StopDash();
    	user.countDashTime = 0;
        user.Jump();
        ResultUIState.isClear = false;
    }

	/// <summary>
	/// Reads rows keyed "STAGE_" + two-digit area + "_" + stage + "_" + B or A + a two-digit index,
	/// starting at 00 and stopping at the first missing key. Example: area 3, stage "10", after the
	/// stage reads STAGE_03_10_A00, A01 and so on until a lookup returns null. Each DialogPanel
	/// enumerator it yields holds the loop until that line finishes.
	/// </summary>
	private IEnumerator Intermission(int area, string stage, bool before){
		
        string keyFormat = "STAGE_" + area.ToString("00") + "_" + stage.ToString() + "_" + (before ? "B" : "A");
		int index = 0;
		Google2u.ScenarioRow row;

		do {
			string key = keyFormat + index.ToString("00");
			row = Google2u.Scenario.Instance.GetRow(key);

			// Unlock bookkeeping runs for each row before it is displayed; background numbers 18,
			// 19 and 26 to 28 add fixed characters, and 26 to 28 also add background 25.
			if (row != null) {
				// set character
				if(row._CHARACTER_EN != "Ishuchell"){
				    listCharacters.Add(row._CHARACTER_EN);
                }
                    
				
			    if(row._CHARACTER_EN == "Drac"){		
				    listCharacters.Add("Nahashera");			
				}
			    if(row._BKG == 18){
                    listCharacters.Add("Darkfukukun");
			        listCharacters.Add("Ishuchell");
                }
					    
			    if(row._BKG == 19){
			        listCharacters.Add("Rakias");
                }					    
				
				if(row._BKG == 26){
				    listCharacters.Add("Ice Fortress");
				    listCharacters.Add("Ri-El");
				    listCharacters.Add("Arika");
				    listCharacters.Add("Mi-El");
				    listBackgrounds.Add(25);
				}
				
				if(row._BKG == 27){
				    listBackgrounds.Add(25);
				    listCharacters.Add("Ice Fortress");
				    listCharacters.Add("Ri-El");
				    listCharacters.Add("Arika");
				    listCharacters.Add("Mi-El");			    
				} 
				
				if(row._BKG == 28){
                    listBackgrounds.Add(25);
                    listCharacters.Add("Ice Fortress");
                    listCharacters.Add("Ri-El");
                    listCharacters.Add("Arika");
                    listCharacters.Add("Mi-El");
        		
                }
               
                // This sound-effect id also triggers the reward commit.
                if (row._SE_Number == "SE_SUB_013")
                {
                    GiveNoahReward();
                }

                // Opens the dialog on the first row, or after it was closed, and gives it 0.1 s
                // before the first line appears.
                if (!DialogPanel.instance.IsShowing) {
					DialogPanel.instance.Show(null);
					yield return  new WaitForSeconds(0.1f);
				}

				string text = row._TEXT;
                if (!string.IsNullOrEmpty(row._SE_Number))
                {
                    SoundManager.Instance.PlayGameplaySound(row._SE_Number);
                }

                // Maps the row's background number to a panel index: values up to 29 pass through,
                // 100 becomes 30, 101 becomes 31, and any other value above 29 becomes 0.
                int idx = 0;
                if (row._BKG > 29)
                {
                    if (row._BKG == 100)
                    {
                        idx = 30;
                    }
                    else if (row._BKG == 101)
                    {
                        idx = 31;
                    }
                }
                else
                {
                    idx = row._BKG;
                }

                // SPEAK shows the name and a portrait on the row's side, and NARRATION hides the
                // name and portraits. WHITEOUT and FADEOUT run transitions, WAIT pauses for the
                // row's time, and HIDE_CHARACTERS clears the portraits. The first four also record
                // the background, and any other event only does the bookkeeping above.
                if (row._EVENT.Equals("SPEAK"))
                {
					// show background
                    listBackgrounds.Add(idx);
                    DialogPanel.SetBackground(idx);

                    DialogPanel.ShowName();
					yield return DialogPanel.WaitDisplay(row._CHARACTER, text, row._CHARACTER_FILENAME, row._CHARACTER_SIDE.Equals("RIGHT"));	
				} else if (row._EVENT.Equals("NARRATION")) {
					// show background
					DialogPanel.HideName();
					DialogPanel.HideCharacters();

                    listBackgrounds.Add(idx);
                    DialogPanel.SetBackground(idx);

					yield return DialogPanel.WaitDisplay(string.Empty, text, row._CHARACTER_FILENAME, false);
				} else if (row._EVENT.Equals("WHITEOUT")) {
			        listBackgrounds.Add(idx);
					DialogPanel.SetBackground(idx);
					yield return DialogPanel.Whiteout(row._TIME, row._ALPHA);
				} else if (row._EVENT.Equals("FADEOUT")) {
					listBackgrounds.Add(idx);
					DialogPanel.SetBackground(idx);
					yield return DialogPanel.FadeOut(idx);
				} else if (row._EVENT.Equals("WAIT")) {
					yield return  new WaitForSeconds(row._TIME);
				} else if (row._EVENT.Equals("HIDE_CHARACTERS")) {
					DialogPanel.HideCharacters();
				}    
				} 
                else
                {
					// Runs once, on the first missing key after the last row; "Area 1 BGM" is
					// added every time, and the collected unlocks are then reported.
					listMusic.Add("Area 1 BGM");
					
                    // The key here is the missing one, so these match only when the scenario ends
                    // just before that index. For example, STAGE_03_10_A15 matches a scenario with
                    // rows A00 to A14, and the _01_A00 keys match only when that scenario has no
                    // rows.
                    if(key == "STAGE_02_01_A00"){
					    listMusic.Add("Area 2 BGM");
                    }
					
                    if(key == "STAGE_03_01_A00"){
					    listMusic.Add("Area 3 BGM");
                    }

                    if(key == "STAGE_04_01_A00"){
                        listMusic.Add("Area 4 BGM");
                    }

                    if(key == "STAGE_05_01_A00"){
                        listMusic.Add("Area 5 BGM");
                    }
                    if(key == "STAGE_03_10_A15"){
					    listMusic.Add("Area 6 BGM");
                    }
					
                    // Offline, the three lists are also stored in PlayerPrefs as a count key plus
                    // one indexed key per entry, with a flag marking them as pending. The server
                    // events below are still sent either way.
                    if (!GSConnectionTests.instance.isNet)
                    {
                        PlayerPrefs.SetInt("UnlocksForOffline", 1);
                        Debug.Log("No Internet Found, Backing Up Unlocks For Later");
                        PlayerPrefs.SetInt("listCharacters_count", listCharacters.Count);
                        for (int i = 0; i < listCharacters.Count; i++)
                        {
                            PlayerPrefs.SetString("listCharacters_" + i, listCharacters[i]);
                        }


                        PlayerPrefs.SetInt("listBackgrounds_count", listBackgrounds.Count);
                        for (int i = 0; i < listBackgrounds.Count; i++)
                        {
                            PlayerPrefs.SetInt("listBackgrounds_" + i, listBackgrounds[i]);
                        }


                        PlayerPrefs.SetInt("listMusic_count", listMusic.Count);
                        for (int i = 0; i < listMusic.Count; i++)
                        {
                            PlayerPrefs.SetString("listMusic_" + i, listMusic[i]);
                        }
                    }



                    // One UPDATE_COLLECTION event per list entry, sent without callbacks.
                    for (int i = 0; i < listCharacters.Count; i++)
                    {
                        string eventName = "UPDATE_COLLECTION";
                        string ReqData = "SC_REQ_DATA";
                        GSRequestData data = new GSRequestData();
                        data.Add("type", "Character Introduction");
                        data.Add("item_name", listCharacters[i]);

                        GameClient.SendEventRequest(eventName, ReqData, data);
                    }

                    for (int i = 0; i < listBackgrounds.Count; i++)
                    {
                        string eventName = "UPDATE_COLLECTION";
                        string ReqData = "SC_REQ_DATA";
                        GSRequestData data = new GSRequestData();
                        data.Add("type", "Event Scene");
                        data.Add("item_name", "Background" + listBackgrounds[i]);

                        GameClient.SendEventRequest(eventName, ReqData, data);
                    }

                    for (int i = 0; i < listMusic.Count; i++)
                    {
                        string eventName = "UPDATE_COLLECTION";
                        string ReqData = "SC_REQ_DATA";
                        GSRequestData data = new GSRequestData();
                        data.Add("type", "Music");
                        data.Add("item_name", listMusic[i]);

                        GameClient.SendEventRequest(eventName, ReqData, data);
                    }
				}				
			index++;
		} while(row != null);

		// Closing the dialog gets 0.1 s before the next step.
		if (DialogPanel.instance.IsShowing) {
			DialogPanel.instance.Hide(null);
			yield return  new WaitForSeconds(0.1f);
		}

		// A before-scene spawns the player and shows the start button once the level is loaded; an
		// after-scene loads JapanBackground and then opens the next panel.
		if (before) {
			while (LevelLoader.IsLoading) {
				yield return null;
			}
			Instantiate(playerPrefab);
			startButton.gameObject.SetActive (true);
			mainBG.gameObject.SetActive (false);
		} else {
            LevelLoader.Load("JapanBackground");

            while (LevelLoader.IsLoading)
            {
                yield return null;
            }
            if(stage.Contains("END") && isFinal)
            {
                // The character after "END" selects the clear image, so "END2" gives 2.
                ClearGamePanel.imgIndex = int.Parse(stage.Substring(3,1));
                GameGui.instance.PushPanel("ClearGamePanel");
            }
            else
            {
                GameGui.instance.PushPanel("AreaUIState");
            }
		}
    }

    /// <summary>
    /// Stores the current experience for the result screen, clears the current stage, and sends
    /// STAGE_START with the area, stage and stamina; the reply goes to one of the two callbacks
    /// below.
    /// </summary>
    public void StageStart()
    {
        ResultUIState.currentExp = Game.Experience;

        PlayerData.currentStage = null;
        string eventName = "STAGE_START";
        string ReqData = "SC_REQ_DATA";
        GSRequestData data = new GSRequestData();
        data.Add("area", _area);
        data.Add("stage", _stage);
        data.Add("stamina", _stamina);
        GameClient.SendEventRequest(eventName, ReqData, data, StageStartResponeCallBack, ErrorStageStartResponeCallBack);
    }

    void StageStartResponeCallBack(LogEventResponse res)
    {
        // A missing playTimes value becomes 0.
        PlayerData.stagePlayTimes = res.ScriptData.GetInt("playTimes").GetValueOrDefault();

        // Score attack skips the scenario and spawns the player at once; other areas play the
        // before-scene.
        if (_area == "Score Attack")
        {
            Instantiate(playerPrefab);
            startButton.gameObject.SetActive(true);
            mainBG.gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(Intermission(Convert.ToInt32(_area), _stage, _before));
        }
    }

    /// <summary>
    /// Shows a transmission-failure alert; confirming retries StageStart, and declining returns to
    /// TitleUIState.
    /// </summary>
    void ErrorStageStartResponeCallBack(LogEventResponse res)
    {
        Debug.LogError("ErrorStageStartResponeCallBack");
        var message = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(message, (ok) =>
		{
            if (ok)
                StageStart();
            else
                GameGui.instance.PushPanel("TitleUIState");
        }, addSpecial: true, isAnimate: true);
    }

    /// <summary>
    /// Stores failure first, so the saved result stays failed unless a success response later
    /// overwrites it, then commits the action with OnNoahCommitResponse as the callback.
    /// </summary>
    private void GiveNoahReward()
    {
        OnNoahCommitFailure();
        NoahUnity.Noah.Instance.Commit(NoahUnity.NoahHandler.action_id_cpe, OnNoahCommitResponse);
    }

    /// <summary>
    /// Counts as success only when the response is for action_id_cpe and its result parses as an
    /// int that converts to Complete or Close. A null hash, another action, an unparsable result or
    /// any other state stores failure.
    /// </summary>
    private void OnNoahCommitResponse(Hashtable hash)
    {
        // No hashtable... no reward, consider commit failed.
        if (hash != null)
        {
            // Ensure the response is for the specific action we want in our system
            string action = hash["action_id"].ToString();
            if (action == NoahUnity.NoahHandler.action_id_cpe)
            {
                // Grab the result state
                string mraidState = hash["result"].ToString();
                int state = -1;
                if (int.TryParse(mraidState, out state))
                {
                    switch (NoahUnity.Noah.ConvertResultState(state))
                    {
                        // Success case is Complete or Close
                        case NoahUnity.Noah.ResultState.Complete:
                        case NoahUnity.Noah.ResultState.Close:
                            OnNoahCommitSuccess();
                            break;

                        // Any other state is a failure
                        default:
                            OnNoahCommitFailure();
                            break;
                    }

                    // Returning here keeps the fallback failure below from overwriting a success.
                    return;
                }
            }
        }

        // Something is wrong... consider commit failed to be safe.
        OnNoahCommitFailure();
    }

    private void OnNoahCommitFailure()
    {
        PlayerPrefs.SetInt("NoahCommitResponse", 5); // 5 = Fail
        PlayerPrefs.Save();
    }

    private void OnNoahCommitSuccess()
    {
        PlayerPrefs.SetInt("NoahCommitResponse", 6); // 6 = Success
        PlayerPrefs.Save();
    }
}
