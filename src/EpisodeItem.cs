/*
 * Museum entry for an episode: when unlocked it shows its picture and opens the episode loader,
 * otherwise a default image and a lock alert.
 */
using UnityEngine;

public class EpisodeItem : MuseumItemUI{
    public override void setImage()
    {
        if (museumItem.isUnlock)
        {
            // Ids are offset by 26: id 26 uses textures[0], id 27 textures[1].
            image.mainTexture = textures[museumItem.id - 26];
        }
        else
        {
            image.mainTexture = defaultTexture;
        }
    }

    public override void onClickItem()
    {
        if (museumItem.isUnlock)
        {
            EpisodeLoaderUIState.selectStage = museumItem.id - 26;
            GameGui.instance.PushPanelOnTop("EpisodeLoaderUIState");
        }
        else
        {
            string alertString = Language.Get("txt_a_episide_lock", "UIStrings");
            AlertPanel.Show(alertString, delegate(bool ok) {
            }, false, false);
        }

    }
}
