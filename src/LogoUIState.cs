/*
 * Plays the splash sequence. On show it unblocks input, pauses background sound and runs a
 * coroutine that fades two logo panels in and out in turn. Afterwards it opens the terms-of-use
 * panel when no hasPlayed key exists, or plays the opening movie and loads the Start scene.
 */
using UnityEngine;
using System.Collections;

public class LogoUIState : AnimatedPanel
{
    public UIPanel panel1;
    public UIPanel panel2;

    public LogoUIState()
    {
    }

    override protected void PanelWillShow()
    {
        BusyPanel.Unblock();
        SoundManager.Instance.PauseBackgroundSound(true);
        StartCoroutine(animateLogo());
    }

    IEnumerator animateLogo()
    {
        //Play Logo
        TweenAlpha.Begin(panel1.gameObject, 1, 1);
        yield return new WaitForSeconds(3f);
        TweenAlpha.Begin(panel1.gameObject, 1, 0);
        yield return new WaitForSeconds(1f);

        TweenAlpha.Begin(panel2.gameObject, 1, 1);
        yield return new WaitForSeconds(3f);
        TweenAlpha.Begin(panel2.gameObject, 1, 0);
        yield return new WaitForSeconds(1f);

        if (checkFirtTimePlayGame())
        {
            SplashSceneGui.instance.PushPanel("TermOfUseUIState");
        }
        else
        {
            StartCoroutine(LoadAnotherScene());
        }
    }

    bool checkFirtTimePlayGame()
    {
        return !PlayerPrefs.HasKey("hasPlayed");

    }

    static public IEnumerator LoadAnotherScene()
    {
        Handheld.PlayFullScreenMovie("opening.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
        //Loading Another Scene
        BusyPanel.Block();
        // Input stays blocked while the scene loads; yielding a plain value waits one frame, so
        // the loop checks isDone once per frame.
        AsyncOperation asc = Application.LoadLevelAsync("Start");
        while (!asc.isDone)
        {
            yield return asc.isDone;
        }
        BusyPanel.Unblock();
        Debug.LogError("Loading complete");
    }
}
