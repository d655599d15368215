/*
 * Shows the score attack result, compares it with the stored best, posts the new score, and offers
 * retry, leaderboard and home navigation. On show, it fills the labels and calls getOldScore,
 * which blocks input. When online, it fetches the SCORE_ATTACK leaderboard entry; on success it
 * flags a new high score and starts a two-step post, first the score event and then, on success,
 * the weekly event. Either post failing offers an alert to retry or go home. On a fetch error or
 * when offline, the comparison uses GamePlayUIState.instance.oldScore and the run's score is saved
 * to PlayerPrefs. The retry and leaderboard actions check connectivity first and, when offline,
 * show an alert that can call them again.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class ScoreAttackResultUIState : AnimatedPanel {
    [SerializeField] UILabel luaLabel, scoreLabel, oldScoreLbl, highScoreUpdatedLbl;
    public UIButton tryAgain;
    public GameObject leaderb;
    /// <summary>
    /// Read from the leaderboard panel on each show and compared with stamina in PushScoreAttack.
    /// </summary>
    private int staminaCost;
    bool isNet;



    public void Start() {
    }

    protected override void PanelWillShow() {
        // Starts a player-data refresh with empty callbacks; nothing here waits for its result.
        PlayerData.GetPlayerData(() => { }, () => { });
        scoreLabel.text = "0";
        // Holds the raw integer score, which the later float.Parse comparisons read back from this
        // label.
        scoreLabel.text = ScoreAttack._scoreAttack.ToString();
        luaLabel.text = Game.Lua.ToString();
        getOldScore();

        tryAgain.isEnabled = true;
        staminaCost = LeaderboardUIState.instance.StaminaCost;
    }

    void getOldScore() {
        List<string> leaderboards = new List<string>();
        leaderboards.Add("SCORE_ATTACK");

        // Every path below unblocks: online at the start of the response callback, offline at the
        // end of its branch.
        BusyPanel.Block();

        if (GSConnectionTests.instance.isNet) {
            new GameSparks.Api.Requests.GetLeaderboardEntriesRequest().SetLeaderboards(leaderboards)
               .Send((response) => {
                   BusyPanel.Unblock();
                   if (!response.HasErrors) {
                       string jsonData = response.BaseData.GetObject("SCORE_ATTACK").JSON;
                       // The entry JSON is read as a dictionary; if it has no SC_SCORE key, the
                       // old best stays at 0.
                       var entry = Json.Deserialize(jsonData) as IDictionary<string, object>;

                       oldScoreLbl.text = "0";
                       if (entry.ContainsKey("SC_SCORE")) {
                           oldScoreLbl.text = entry["SC_SCORE"].ToString();

                           
                       }


                       // The comparison is strictly greater, so tying the old best (for example
                       // 1200 against 1200) leaves the high-score label hidden.
                       if (float.Parse(scoreLabel.text) > float.Parse(oldScoreLbl.text)) {
                           highScoreUpdatedLbl.gameObject.SetActive(true);
                       }
                       else {
                           highScoreUpdatedLbl.gameObject.SetActive(false);
                       }

                       // Posting happens only after a successful fetch; the error and offline
                       // branches keep the score only locally.
                       postScoreAttack();
                   }
                   if (response.HasErrors) {
                       if (GamePlayUIState.instance.oldScore == null || GamePlayUIState.instance.oldScore == string.Empty) {
                           oldScoreLbl.text = "0";
                       }

                       float oldScore = 0;
                       // Null, empty or non-numeric cached text fails TryParse and leaves the old
                       // best at 0.
                       if (float.TryParse(GamePlayUIState.instance.oldScore, out oldScore)) {
                           oldScoreLbl.text = oldScore.ToString();
                       }
                       else {
                           oldScoreLbl.text = "0";
                       }

                       if (float.Parse(scoreLabel.text) > float.Parse(oldScoreLbl.text)) {
                           highScoreUpdatedLbl.gameObject.SetActive(true);
                       }
                       else {
                           highScoreUpdatedLbl.gameObject.SetActive(false);
                       }
                       // Stores this run's score, not the best, under the offline key.
                       PlayerPrefs.SetInt("SCOFFLINE", ScoreAttack._scoreAttack);
                   }
               });
        }
        if(GSConnectionTests.instance.isNet == false) {
            if (GamePlayUIState.instance.oldScore == null || GamePlayUIState.instance.oldScore == string.Empty) {
                oldScoreLbl.text = "0";
            }

            float oldScore = 0;
            if (float.TryParse(GamePlayUIState.instance.oldScore, out oldScore)) {
                oldScoreLbl.text = oldScore.ToString();
            }
            else {
                oldScoreLbl.text = "0";
            }

            if (float.Parse(scoreLabel.text) > float.Parse(oldScoreLbl.text)) {
                highScoreUpdatedLbl.gameObject.SetActive(true);
            }
            else {
                highScoreUpdatedLbl.gameObject.SetActive(false);
            }
            PlayerPrefs.SetInt("SCOFFLINE", ScoreAttack._scoreAttack);
            BusyPanel.Unblock();
        }

    }
    //Post Score, called from getOldScore()
    void postScoreAttack() {
        // This is the first step of the post chain; its success callback sends the weekly score,
        // and its failure callback prompts for a retry.
        string eventKey = "SC_POSTSCORE";
        GameClient.SendEventRequest(eventKey, "SC_SCORE", ScoreAttack._scoreAttack, PostScoreResponeCallBack, ErrorPostScoreResponeCallBack, true);
    }

    void PostWeeklyScoreResponeCallBack(GameSparks.Api.Responses.LogEventResponse res) {
    }

    /// <summary>
    /// Retrying from here restarts at postScoreAttack, so both the score event and the weekly event
    /// are sent again.
    /// </summary>
    void ErrorPostWeeklyScoreResponeCallBack(GameSparks.Api.Responses.LogEventResponse res) {
        string msg = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(msg, (_ok) => {
            if (_ok) {
                postScoreAttack();
            }
            else {
                GameGui.instance.PushPanel("HomeUIState");
            }
        }, true, false);
    }


    void PostScoreResponeCallBack(GameSparks.Api.Responses.LogEventResponse res) {
        string eventKey = "POST_WEEKLY_SCORE";
        // The weekly score is sent only after the score event has succeeded.
        GameClient.SendEventRequest(eventKey, "SC_WEEKLY_SCORE", ScoreAttack._scoreAttack, PostWeeklyScoreResponeCallBack, ErrorPostWeeklyScoreResponeCallBack, true);
    }


    void ErrorPostScoreResponeCallBack(GameSparks.Api.Responses.LogEventResponse res) {
        string msg = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(msg,(_ok) => {
            if(_ok) {
                postScoreAttack();
            }
            else {
                GameGui.instance.PushPanel("HomeUIState");
            }
        }, true, false);
    }

    void GetPlayerRank() {
        List<string> leaderboards = new List<string>();
        leaderboards.Add("SCORE_ATTACK");

        BusyPanel.Block();

        new GameSparks.Api.Requests.GetLeaderboardEntriesRequest().SetLeaderboards(leaderboards)
        .Send((response) => {
            // Reads the response without checking HasErrors, then repeats the high-score
            // comparison and unblocks.
            string jsonData = response.BaseData.GetObject("SCORE_ATTACK").JSON;
            var entry = Json.Deserialize(jsonData) as IDictionary<string, object>;
            string rank = entry["rank"].ToString();

            if (float.Parse(scoreLabel.text) > float.Parse(oldScoreLbl.text)) {
                highScoreUpdatedLbl.gameObject.SetActive(true);
            }
            else {
                highScoreUpdatedLbl.gameObject.SetActive(false);
            }
            BusyPanel.Unblock();

        });
    }

    public void PushHomePanel() {
        IntermissionUIState._before = false;
        GameGui.instance.PushPanel("HomeUIState");
    }

    public void PushLeaderBoard() {

        // When offline, the alert's OK button calls this method again, so the alert repeats until
        // connectivity returns or the player cancels.
        if (GSConnectionTests.instance.isNet == true) {
            IntermissionUIState._before = false;
            GameGui.instance.PushPanel("LeaderboardUIState");
        }
        if (GSConnectionTests.instance.isNet == false) {
            NoNetErrorBack();
        }



    }

    public void PushScoreAttack() {
        if (GSConnectionTests.instance.isNet == true) {


            // FindObjectsOfTypeAll also returns inactive objects, so an inactive
            // LeaderboardUIState can be found and activated. If several match, the last one is
            // kept; if none match, leaderb keeps its inspector value.
            Transform[] allTransforms = Resources.FindObjectsOfTypeAll<Transform>();

            //LeaderboardUIState
            foreach (Transform sub in allTransforms) {
                if (sub.name == "LeaderboardUIState") {
                    leaderb = sub.gameObject;
                    leaderb.SetActive(true);
                }
            }
            leaderb.SetActive(true);

            // Try again is disabled only when stamina covers the cost, and the leaderboard panel
            // then runs its own stamina check.
            if (staminaCost <= Game.Stamina) {
                tryAgain.isEnabled = false;
            }
            LeaderboardUIState.instance.CheckedStamina();
        }
        if (GSConnectionTests.instance.isNet == false) {
            NoNetErrorSA();
        }


    }
    /// <summary>
    /// Blocks input while the score attack scene loads, then sets score-attack mode and its area
    /// and stage names before pushing the stage panel.
    /// </summary>
    public IEnumerator LoadScoreAttackIE() {
        BusyPanel.Block();

        Game._isPause = true;

        LevelLoader.Load("ScoreAttack");
        while (LevelLoader.IsLoading) {
            yield return null;
        }
        BusyPanel.Unblock();
        IntermissionUIState._before = true;

        PlayerController.isScoreAttack = true;
        IntermissionUIState._area = "Score Attack";
        IntermissionUIState._stage = "Score Attack";

        GameGui.instance.PushPanel("StageUIState");
    }

    /// <summary>
    /// OK retries the leaderboard push; cancel unblocks input and returns to the title panel.
    /// </summary>
    private void NoNetErrorBack() {
        string msg = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(msg, (_ok) => {
            if (_ok) {
                PushLeaderBoard();
            }
            else {
                BusyPanel.Unblock();
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);
    }

    /// <summary>
    /// OK retries the score attack push; cancel unblocks input and returns to the title panel.
    /// </summary>
    private void NoNetErrorSA() {
        string msg = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(msg, (_ok) => {
            if (_ok) {
                PushScoreAttack();
            }
            else {
                BusyPanel.Unblock();
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);
    }

}
