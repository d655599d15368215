/*
 * Museum music entry that plays a background track when tapped instead of opening the collection
 * panel. setImage also derives the track name from the id, so id 19 plays Area1, while an unlocked
 * id 24 plays BOSS. Ids 19 and 25 show the unlocked image and play even when locked. Other locked
 * ids show the music-lock alert.
 */
using UnityEngine;

public class MusicItem : MuseumItemUI {

    public string musicFileName = string.Empty;

    public override void setImage()
    {
        if (!museumItem.isUnlock)
        {
            image.mainTexture = defaultTexture;
        }

        if (museumItem.isUnlock)
        {
            image.mainTexture = textures[0];
        }

        if (museumItem.id == 19 || museumItem.id == 25)
        {
            image.mainTexture = textures[0];
        }

        // This runs from Start via initItem, so musicFileName stays empty until the item has
        // started.
        musicFileName = "Area" + (museumItem.id - 18);
    }

    public override void onClickItem()
    {
        if (museumItem.isUnlock)
        {
            if (museumItem.id == 24)
            {
                musicFileName = "BOSS";
            }
            SoundManager.Instance.PlayBackgroundSound(musicFileName);
        }

        if (!museumItem.isUnlock)
        {
            if (museumItem.id == 19 || museumItem.id == 25)
            {
                SoundManager.Instance.PlayBackgroundSound(musicFileName);
            }

            else if (museumItem.id != 19 || museumItem.id != 25)
            {
                string message = Language.Get("txt_a_music_lock", "UIStrings");
                AlertPanel.Show(message, delegate(bool ok)
                {

                }, false, false);
            }
        }
        
    }

}
