/*
 * Hub panel for the museum. On show it sets the background music and downloads the player's
 * collection from the server while a loading indicator is visible. The DOWN_COLLECTION response is
 * a list of dictionaries, turned into CollectionData and then Collection objects and kept in the
 * static allCollection for other panels to read. Buttons push the character, music, episodes and
 * illustration panels. Character introductions and the gallery share one CharacterIntroUIState,
 * which is told which type to list before it is pushed.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Responses;

public class MuseumUIState : AnimatedPanel {

    /// <summary>
    /// Static, so the last downloaded array outlives this panel; it stays null until the first
    /// successful download.
    /// </summary>
    public static Collection[] _allCollection = null;

    [SerializeField]private GameObject Loading;
    public static Collection[] allCollection
    {
        get {
            return _allCollection;
        }
        set {
            _allCollection = value;
        }
    }

    protected override void PanelWillShow()
    {
        // Arriving from the home panel stops the current track and starts NormalEnd; from any
        // other panel the existing track goes through PauseBackgroundSound(false) instead.
        if (GameGui.instance.lastPanel != null && GameGui.instance.lastPanel.name == "HomeUIState")
        {
            SoundManager.Instance.BackgroundSoundSource.Stop();
            SoundManager.Instance.PlayBackgroundSound("NormalEnd");
        }
        else
        {
            SoundManager.Instance.continuePlayBackground = false;
            SoundManager.Instance.PauseBackgroundSound(false);
        }

        DownloadCollection();        
    }

    public void OpenCharacterInfor()
    {
        // The type string must be set on the shared panel before it is pushed, since the same
        // panel serves both character introductions and the illustration gallery.
        GameGui.instance.transform.FindChild("CharacterIntroUIState").GetComponent<CharacterIntroUIState>().characterIntroductionTypeString = "Character Introduction";
        GameGui.instance.PushPanel("CharacterIntroUIState");
        
    }

    public void OpenMusic()
    {
        GameGui.instance.PushPanel("MusicUIState");
    }

    public void OpenEventScene()
    {
        GameGui.instance.PushPanel("EpisodesUIState");
    }

    public void OpenIllustrationGallery()
    {
        Transform t = GameGui.instance.transform.FindChild("CharacterIntroUIState");
        t.GetComponent<CharacterIntroUIState>().characterIntroductionTypeString = "Illustration Gallery";
        GameGui.instance.PushPanel("CharacterIntroUIState");
    }

    public void DownloadCollection()
    {
        string eventKey = "DOWN_COLLECTION";

        GameClient.SendEventRequest(eventKey,
                                    DownloadCollectionResponeCallBack,
                                    ErrorDownloadCollectionResponeCallBack, true);
    }

    void ErrorDownloadStagesResponeCallBack(LogEventResponse res)
    {
    }

    void DownloadCollectionResponeCallBack(LogEventResponse res)
    {
        // Each element of Collection must be a dictionary, because the Cast in LoadCollectionData
        // throws on any other element.
        IList<object> scriptDataList = res.ScriptData.GetObjectList("Collection").ToArray();


        CollectionData[] cdata = LoadCollectionData(scriptDataList);

        // The shared array is replaced only in this success callback.
        _allCollection = cdata.Select(m => new Collection(m)).ToArray();

        DoneLoading();
    }

    void ErrorDownloadCollectionResponeCallBack(LogEventResponse res)
    {
        // Loading stays up while the player retries; cancel goes to the title, as the message says.
        string message = Language.Get("alert_a_fail_transmission", "UIStrings");
        AlertPanel.Show(message, ok => {
            if (ok) {
                DownloadCollection();
            } else {
                GameGui.instance.PushPanel("TitleUIState");
            }
        }, true, true);
    }

    private static CollectionData[] LoadCollectionData(IList<object> list)
    {
        var dicts = list.Cast<IDictionary<string, object>>();
        return dicts.Select(dict => new CollectionData(dict)).ToArray();
    }

    public void DoneLoading()
    {
        // Loading is shown on every enable and hidden only after a successful download. After an
        // error it stays visible under the retry alert.
        Loading.SetActive(false);
    }

    void OnEnable()
    {
        Loading.SetActive(true);
    }
}
