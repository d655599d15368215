/*
 * Builds the end-of-stage result screen and animates the experience gain. On show, it charges
 * stamina and picks the game-over or clear visuals based on whether the player is dead. It also
 * fills the area, stage and currency labels and sets the level bar from the static currentExp.
 * PanelDidShow then reveals the earned stars when the stage was cleared. Update raises currentExp
 * one point per tick until it reaches Game.Experience, and each tick is shorter when the total
 * gain is larger, so the fill takes about 1.5 seconds overall. Finishing either pushes the
 * intermission panel or reloads the area scene, depending on the static isClear.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;
using System;

public class ResultUIState : AnimatedPanel
{
    public UILabel areaNameLabel;
    public UILabel stageNameLabel;
    public UILabel currencyLabel;
    public UILabel pickUpLuaLabel;
    public GameObject goldClear;
    public GameObject rainbowClear;
    public GameObject gameOver;
    /// <summary>
    /// Amount deducted from Game.Stamina every time this panel shows.
    /// </summary>
    public static int minusStamina = 1;
    public GameObject gemObject;

    [SerializeField]private UIProgressBar experienceBar;
  
    public UILabel experienceLabel;
    /// <summary>
    /// Static starting experience for the bar animation; it persists across showings and Update
    /// advances it toward Game.Experience.
    /// </summary>
    public static float currentExp;

    public Animator[] stars;
    public GameObject[] starBg;
    /// <summary>
    /// Set outside this class and read only by PushIntermissionPanel, unlike clear, which is set
    /// here on each show.
    /// </summary>
    public static bool isClear;
    private bool clear;

    protected override void PanelWillShow()
    {
        Game._isPause = true;
        Game.Stamina -= minusStamina;
        PlayerController player = PlayerController.instance;

        GetComponent<UIButton>().isEnabled = true;

        if(player.health.IsDead == true)
        {
            goldClear.SetActive(false);
            rainbowClear.SetActive(false);
            gameOver.SetActive(true);
            
            foreach(GameObject go in starBg)
            {
                go.SetActive(false);
            }
            clear = false;
            SoundManager.Instance.PlayBackgroundSound("BadEnd");
            // On death, experience is reset to the starting value so no gain animates. The Lua
            // picked up this stage is subtracted from the total, and the pickup counter is
            // cleared.
            Game.Experience = currentExp;
            Game.Lua = Game.Lua - PlayerData.collectedLua;
           
            PlayerData.collectedLua = 0;    
        }
        else
        {
            goldClear.SetActive(false);
            rainbowClear.SetActive(false);
            gameOver.SetActive(false);
            
            foreach(GameObject go in starBg)
            {
                go.SetActive(true);
            }

            clear = true;
           
            SoundManager.Instance.PlayEffectSound("jingle_positive");
            // Three stars shows the rainbow clear banner; any other count shows the gold one.
            if(GamePlayUIState.starCount == 3)
            {
                rainbowClear.SetActive(true);
            }
            else
            {
                goldClear.SetActive(true);
            }
            
            
        }

        areaNameLabel.text = "Area " + IntermissionUIState._area;
        stageNameLabel.text = "Stage "+IntermissionUIState._stage;
        currencyLabel.text = Game.Lua.ToString();
        // After a death this reads 0, because the counter was cleared above.
        pickUpLuaLabel.text = PlayerData.collectedLua.ToString();

        //Animate Exp
       
        float currentLevel = (float)((System.Math.Sqrt(100*(10*currentExp+25))+50)/100);
        // The level is (sqrt(100*(10*exp+25))+50)/100. For example, exp 0 gives 1.0, exp 20 gives
        // 2.0 and exp 60 gives 3.0, and the fractional part is the progress through the current
        // level.
        float afterLevel = (float)((System.Math.Sqrt(100*(10*Game.Experience+25))+50)/100);

        // The gem appears only when the whole-number level rises, for example from 1.8 to 2.1.
        if((int)afterLevel > (int)currentLevel)
        {
            gemObject.SetActive(true);
        }
        else
        {
            gemObject.SetActive(false);
        }

        float currentExpLevel = ((currentLevel * currentLevel + currentLevel) / 2 * 100) - (currentLevel * 100);
        // The bar shows only the fractional part of the level. For example, exp 40 gives a level
        // of about 2.56, so the bar is at 0.56 and the label reads Level 2.
        float totalLevel = currentLevel - Mathf.FloorToInt(currentLevel);
        experienceBar.value = totalLevel;
        experienceLabel.text = "Level "+Mathf.FloorToInt(currentLevel).ToString();
        // This is the total gain that sets the tick length in _timerSet. When the gain is 0,
        // Update never reaches that comparison, because currentExp already equals Game.Experience.
        valueToset = Game.Experience - currentExp;
        

        // All stars start hidden; PanelDidShow turns the earned ones back on.
        for(int i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(false);
        }
    
    }

    protected override void PanelDidShow()
    {
        if(clear == true)
        {
            // Each earned star is enabled, and every animator's "stars" parameter gets its 1-based
            // index. The stars array needs at least as many entries as currentStars.
            for(int i = 0; i < GamePlayUIState.instance.currentStars.Length; i++)
            {
                if(GamePlayUIState.instance.currentStars[i] == true)
                {
                    stars[i].gameObject.SetActive(true);
                }
                stars[i].SetInteger("stars", i+1);
            }
        }
    }

    public void ResultsFinish()
    {
        // Disabling the button keeps a second tap from pushing the next panel twice.
        GetComponent<UIButton>().isEnabled = false;
        PushIntermissionPanel();
    }

    public void PushLeaderBoard()
    {

        GameGui.instance.PushPanel("LeaderboardUIState");
    }

    private float valueToset = 1, timer;
    private float timeSet = 1.5f;

    /// <summary>
    /// Each point takes 1.5 seconds divided by the total gain, so a gain of 30 ticks every 0.05
    /// seconds. A frame longer than that interval still adds only one point.
    /// </summary>
    private float _timerSet
    {
        get
        {
            return 1.5f / valueToset;
        }
    }


    void Update()
    {
       
        if (currentExp < Game.Experience)
        {
            timer += Time.deltaTime;

            if (timer >= _timerSet)
            {
                currentExp++;
                // Uses the same level formula as PanelWillShow, so the bar and label stay
                // consistent while counting up.
                float currentLevel = (float)((System.Math.Sqrt(100*(10*currentExp+25))+50)/100);
                float currentExpLevel = ((currentLevel * currentLevel + currentLevel) / 2 * 100) - (currentLevel * 100);
                float totalLevel = currentLevel - Mathf.FloorToInt(currentLevel);

                experienceBar.value = totalLevel;
                experienceLabel.text = "Level "+Mathf.FloorToInt(currentLevel).ToString();
                timer = 0;
            }
        }
    }
    private void PushIntermissionPanel()
    {
        
        if(isClear == true)
        {
            IntermissionUIState._before = false;
            GameGui.instance.PushPanel("IntermissionUIState");
        }
        else
        {
            StartCoroutine(PushArea());
        }
    }

    
    /// <summary>
    /// Loads the background scene and yields each frame until LevelLoader finishes, then switches
    /// the music and pushes the area panel.
    /// </summary>
    IEnumerator PushArea()
    {
        LevelLoader.Load("JapanBackground");

        while (LevelLoader.IsLoading)
        {
            yield return null;
        }

        SoundManager.Instance.PlayBackgroundSound("Area1");
        IntermissionUIState._before = false;
        GameGui.instance.PushPanel("AreaUIState");

    }


}
