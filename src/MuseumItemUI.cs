/*
 * Shows one collection entry in the museum grid and reacts when it is tapped. museumItem must be
 * set before Start, which fills the name label and picks the image. The item id selects the
 * content: ids 1–3 are character profiles shown even when locked, 4–18 are further character
 * entries, 19–25 are area music, and 26–55 are event scene images. A locked item gets an alert
 * chosen by its type string. MusicItem overrides both image selection and click handling.
 */
using UnityEngine;
using System.Collections;

public class MuseumItemUI : MonoBehaviour {
    [SerializeField] public UILabel nameLabel;
    [SerializeField] public UILabel valueLabel;
    [SerializeField] public UITexture image;

    private Collection _museumItem;

    [SerializeField] public Texture2D defaultTexture;
    /// <summary>
    /// textures is indexed by id - 1, so it needs an entry for every id shown unlocked;
    /// eventScenesTextures is indexed by id - 26.
    /// </summary>
    [SerializeField] public Texture2D[] textures;
    [SerializeField] public Texture2D[] eventScenesTextures;

    public virtual void onClickItem() {
        string title = museumItem.jname;
        string message = museumItem.ename;

        // Ids 1 to 3 index CHARACTER directly and open the profile panel whether or not the item
        // is unlocked.
        if (museumItem.id <= 3)
        {
            message = Language.Get(CHARACTER[museumItem.id - 1], "UIStrings");
            CollectionPanel.instance.Show(title,message,museumItem.id-1,delegate(bool ok)
            {
                if (ok)
                {
                }
            },true);

        }

        else if (museumItem.isUnlock)
        {
            if (museumItem.id <= 18)
            {
                // CHARACTER holds 17 profiles; id 18 has none and keeps ename as the message.
                if (museumItem.id <= CHARACTER.Length)
                    message = Language.Get(CHARACTER[museumItem.id - 1], "UIStrings");
                                
                CollectionPanel.instance.Show(title, message, museumItem.id-1, delegate(bool ok)
                {
                    if (ok)
                    {
                    }
                },true);

            }

            else if (museumItem.id > 18 && museumItem.id <= 25)
            {
                SoundManager.Instance.PauseBackgroundSound(true);
                // Id 19 plays Area1 and id 25 plays Area7; the track starts after the one-second
                // delay in StopAndPlayAreaSound.
                StartCoroutine(StopAndPlayAreaSound("Area" + (museumItem.id-18)));

                CollectionPanel.Show(title, "Playing " + message, null, delegate(bool ok)
                {
                    if (ok)
                    {
                        Debug.LogError("ok");
                    }
                    else
                    {
                        Debug.LogError("not ok");
                    }
                }, true);
            }

            else if (museumItem.id >= 26 && museumItem.id <= 45)
            {
                // Id 26 maps to eventScenesTextures[0] and id 45 to index 19.
                CollectionPanel.Show(title, string.Empty, eventScenesTextures[museumItem.id - 26], delegate(bool ok)
                {
                    if (ok)
                    {
                    }
                }, true);
            }
            else if (museumItem.id >= 46 && museumItem.id <= 55)
            {
                // This range keeps the same offset, so id 46 reads eventScenesTextures[20] and id
                // 55 reads index 29; the array needs 30 entries.
                CollectionPanel.Show(title, string.Empty, eventScenesTextures[museumItem.id - 26], delegate(bool ok)
                {
                    if (ok)
                    {
                    }
                }, true);
            }
        }

        else
        {
            // For a locked item the alert text depends on the type string; any other type keeps
            // ename as the message.
            if (museumItem.type == "Character Introduction")
            {
                message = Language.Get("txt_a_character_intro_lock","UIStrings");
            }
            else if (museumItem.type == "Music")
            {
                message = Language.Get("txt_a_music_lock", "UIStrings");
            }
            else if (museumItem.type == "Illustration Gallery")
            {
                message = Language.Get("txt_a_episide_lock", "UIStrings");
            }
            AlertPanel.Show(message, delegate(bool ok)
            {
               
            }, false, false);
        }
    }
    
    IEnumerator StopAndPlayAreaSound(string area)
    {
        yield return new WaitForSeconds(1);

        SoundManager.Instance.PlayBackgroundSound(area);
    }

    void Start() {
        initItem();
    }

    void Update() {
                
    }

    public Collection museumItem {
        get { return _museumItem; }

        set {
            _museumItem = value;
        }
    }

    public void initItem() {
        nameLabel.text = museumItem.jname;
        setImage();
    }

    /// <summary>
    /// Ids 1–3 always show their own texture, because the last check overrides the default texture
    /// set for a locked item.
    /// </summary>
    public virtual void setImage() {
        if (!museumItem.isUnlock)
        {
            image.mainTexture = defaultTexture;
        }
        if (museumItem.isUnlock)
        {
            image.mainTexture = textures[museumItem.id - 1];
        }

        if (museumItem.id <= 3)
        {
            image.mainTexture = textures[museumItem.id - 1];
        }
    }

    public void ShowCollectionPanel()
    {
        onClickItem();
    }

    /// <summary>
    /// Profile keys in id order: index 0 belongs to id 1 and index 16 to id 17.
    /// </summary>
    string[] CHARACTER = new string[17]{ 
	"txt_collection_profile_mirai",
	"txt_collection_profile_tokuyama",
	"txt_collection_profile_hurkurock",
	"txt_collection_profile_jirokichi",
	"txt_collection_profile_shizune",
	"txt_collection_profile_eje",
	"txt_collection_profile_taneru",
	"txt_collection_profile_doraku",
	"txt_collection_profile_zieklune",
	"txt_collection_profile_darkfukukun",
	"txt_collection_profile_ishcheru",
	"txt_collection_profile_mi_iru",
	"txt_collection_profile_ri_iru",
	"txt_collection_profile_aakira",
	"txt_collection_profile_nahashera", 
	"txt_collection_profile_rakias",
	"txt_collection_profile_icefortress"
    };
}
