/*
 * Shows a clear image picked by the static imgIndex, then reveals the advance button after a
 * delay. Once the panel has shown, the coroutine activates the image and waits
 * TimeToAppearAdvanceBtn seconds of scaled time. Hiding deactivates both and stops background
 * sound, and the button pushes the title panel.
 */
using UnityEngine;
using System.Collections;

public class ClearGamePanel : AnimatedPanel
{
    public UI2DSprite[] ClearImages;
    public UIButton AdvanceBtn;
    public static int imgIndex = 0;

    [SerializeField]
    private UI2DSprite currentClear;
    public float TimeToAppearAdvanceBtn = 20f;

    protected override void PanelWillShow()
    {        
        currentClear = ClearImages[imgIndex];
        Debug.Log("img index " + imgIndex);

    }

    protected override void PanelDidShow()
    {
        base.PanelDidShow();
        StartCoroutine(animateClearImag(TimeToAppearAdvanceBtn));
    }

    protected override void PanelWillHide()
    {
        base.PanelWillHide();
        currentClear.gameObject.SetActive(false);
        AdvanceBtn.gameObject.SetActive(false);
        SoundManager.Instance.BackgroundSoundSource.Stop();
    }

    public void OnAdvanceBtnClick()
    {
        GameGui.instance.PushPanel("TitleUIState");
    }

    IEnumerator animateClearImag(float timeToAppear)
    {
        currentClear.gameObject.SetActive(true);
        yield return new WaitForSeconds(timeToAppear);
        AdvanceBtn.gameObject.SetActive(true);
    }
}
