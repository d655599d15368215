/*
 * Options panel for volume, data reset, external pages and credits. The sliders are inverted
 * relative to the stored values: Game.BGM and Game.EffectMusic hold 1 minus the slider position,
 * while the audio sources take the slider value directly. The web pages open only when the
 * connection flag is set. Otherwise a retry alert calls the same method again or leaves for the
 * title panel.
 */
using UnityEngine;

public class OptionsUIState : AnimatedPanel {
	[SerializeField] private UIProgressBar BgmVolumBar;
	[SerializeField] private UIProgressBar EffectVolumBar;
	
	public OptionsUIState()
    {
    }
	
	override protected void PanelWillShow()
    {
		// A stored value of 0.25 shows the slider at 0.75.
		EffectVolumBar.value = 1 - Game.EffectMusic;
		BgmVolumBar.value = 1 - Game.BGM;
	}
	
    public void PopSelf()
    {
        SoundManager.Instance.continuePlayBackground = true;
        GameGui.instance.PopPanel("OptionsUIState");
    }

    public void SetDurationToCurrentProgress()
    {
        UITweener[] tweens = GetComponentsInChildren<UITweener>();

        foreach (UITweener tween in tweens)
        {
            // Reads whichever progress bar fired the event: at 0 every child tween lasts 2 s, at
            // 0.5 it lasts 1.25 s, and at 1 it lasts 0.5 s.
            tween.duration = Mathf.Lerp(2f, 0.5f, UIProgressBar.current.value);
        }
    }

	public void OnChangeVolum()
    {
		SoundManager.Instance.BackgroundSoundSource.volume = BgmVolumBar.value;
		Game.BGM = 1 - BgmVolumBar.value;
	}

	public void OnChangeEffectVolum()
    {
		SoundManager.Instance.EffectSoundSource.volume = EffectVolumBar.value;
		Game.EffectMusic = 1 - EffectVolumBar.value;
	}

	public void ResetData()
    {
		string alert = Language.Get("alert_w_data_reset", "UIStrings");
		AlertPanel.Show(alert, delegate(bool ok) {
			if (ok) {
				// Confirming deletes every PlayerPrefs key, including hasPlayed, so the next
				// launch takes the first-play path.
				PlayerPrefs.DeleteAll();
				GameGui.instance.PushPanel("TitleUIState");
			} else {
			}
		}, true, false);
	}

    public void OpenTransition()
    {
        if (GSConnectionTests.instance.isNet)
        {
            Application.OpenURL("http://game-portal.example/archiworld/sp/transaction/index.html");
        }
        if (!GSConnectionTests.instance.isNet)
        {
            string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(alert, delegate(bool _ok)
            {
                if (_ok)
                {
                    OpenTransition();
                }
                else
                {
                    // Cancel pops two panels before pushing the title panel, whereas
                    // OpenTermUIState pushes the title panel directly.
                    GameGui.instance.PopPanel();
                    GameGui.instance.PopPanel();
                    GameGui.instance.PushPanel("TitleUIState");
                }
            }, true, true);
        }
    }

    public void OpenStaffCreditUIState()
    {
        GameGui.instance.PushPanel("StaffCreditUIState");
    }
    public void OpenTermUIState()
    {
        if(GSConnectionTests.instance.isNet)
        {
            Application.OpenURL("http://game-portal.example/archiworld/sp/agreement/index.html");

        }
        if (!GSConnectionTests.instance.isNet)
        {
            string alert = Language.Get("alert_a_fail_transmission", "UIStrings");
            AlertPanel.Show(alert,delegate(bool _ok) {
                if (_ok)
                {
                    OpenTermUIState();
                }
                else
                {
                    GameGui.instance.PushPanel("TitleUIState");
                }
            },true,true);
        }
    }
}
