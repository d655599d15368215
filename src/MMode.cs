/*
 * Polls a GameSparks "CHECK_ONLINE" event every 10 seconds once MaintenancenMode is first called.
 * When the returned script data says MMode is "true" outside four gameplay and result panels, it
 * shows Panel and mutes music and effects. When it later says "false", it restores both volumes,
 * hides Panel and pushes the title panel. wasMMode keeps each switch from repeating on later
 * polls.
 */
using UnityEngine;
using System.Collections;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;

public class MMode : MonoBehaviour {
    private static MMode _instance;
    public UIPanel Panel;
    private float oldMusic;
    private float oldSound;
    private bool wasMMode;

    public static MMode instance
    {
        get
        {
            return _instance;
        }
    }
	// Use this for initialization
    void Awake()
    {
        // A later instance logs an error but is not destroyed, and the first one stays the
        // singleton.
        if (_instance != null) Debug.LogError("Multiple Game Instances Exist.");
        else _instance = this;
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MaintenancenMode()
    {
        // The next poll is scheduled before sending, so polling continues even when the response
        // has errors. Each extra call starts another polling loop.
        StartCoroutine(Timer(10f));
        string eventKey = "CHECK_ONLINE";
        new LogEventRequest().SetEventKey(eventKey)
            .Send((response) =>
            {
                GSData data = response.ScriptData;
                if (!response.HasErrors)
                {

                    if (response.ScriptData.GetString("MMode") == "true" && !wasMMode && GameGui.instance.currentPanel.name != "IntermissionUIState" && GameGui.instance.currentPanel.name != "GamePlayUIState" && GameGui.instance.currentPanel.name != "ContinuteUIState" && GameGui.instance.currentPanel.name != "ResultUIState")
                    {
                        Debug.Log("YES MaintenancenMode is ON!");
                        Panel.alpha = 1;
                        oldMusic = SoundManager.Instance.BackgroundSoundSource.volume;
                        oldSound = SoundManager.Instance.EffectSoundSource.volume;
                        SoundManager.Instance.BackgroundSoundSource.volume = 0;
                        SoundManager.Instance.EffectSoundSource.volume = 0;
                        wasMMode = true;
                    }
                    if (response.ScriptData.GetString("MMode") == "false" && wasMMode)
                    {
                        wasMMode = false;
                        GameGui.instance.PushPanel("TitleUIState");
                        Panel.alpha = 0;
                        SoundManager.Instance.BackgroundSoundSource.volume = oldMusic;
                        SoundManager.Instance.EffectSoundSource.volume = oldSound;
                    }
                }
                else
                {
                   

                }
            });
    }

    /// <summary>
    /// Waits, then calls MaintenancenMode, which starts another Timer. This gives a 10-second loop.
    /// </summary>
    public IEnumerator Timer(float time)
    {
        yield return new WaitForSeconds(time);
        MaintenancenMode();
    }
}
