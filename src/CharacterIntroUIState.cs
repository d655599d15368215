/*
 * Fills a horizontal scroll view with museum items each time the panel is about to show. Existing
 * MuseumItemUI children are destroyed, then MuseumUIState.allCollection is filtered by type, and
 * one prefab copy is made per match and placed in a row before the view is reset. When hidden with
 * the type string set to Music, the background track is swapped for NormalEnd.
 */
using System.Linq;
using UnityEngine;

public class CharacterIntroUIState : AnimatedPanel
{
    public MuseumItemUI prefab;
    public UIScrollView scrollview;
    public bool useTheSecondString;

    public string characterIntroductionTypeString = "Character Introduction";
    public string characterIntroductionTypeStringTwo = "Illustration Gallery";

    protected override void PanelWillShow()
    {
        base.PanelWillShow();
        var items = scrollview.transform.GetComponentsInChildren<MuseumItemUI>();
        foreach(var item in items)
        {
            Component.DestroyObject(item.gameObject);
        }

        if (useTheSecondString)
        {
            // Both type strings are accepted in this mode.
            var contents = MuseumUIState.allCollection.Where(u => u.type == characterIntroductionTypeString || u.type == characterIntroductionTypeStringTwo).ToArray();
            for (int i = 0; i < contents.Length; ++i)
            {
                var item = Instantiate(prefab);
                item.museumItem = contents[i];
                // Setting transform.parent keeps world scale, so local scale is reset to one
                // afterwards.
                item.transform.parent = scrollview.gameObject.transform;
                item.transform.localScale = Vector3.one;
                // Items sit 330 units apart starting at -350: indexes 0, 1 and 2 land at -350, -20
                // and 310.
                item.transform.localPosition = new Vector3(i * 330 - 350, 0, 0);
            }
        }
        else
        {
            // Only the first type string counts in this mode.
            var contents = MuseumUIState.allCollection.Where(u => u.type == characterIntroductionTypeString).ToArray();
            for (int i = 0; i < contents.Length; ++i)
            {
                var item = Instantiate(prefab);
                item.museumItem = contents[i];
                item.transform.parent = scrollview.gameObject.transform;
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(i * 330 - 350, 0, 0);
            }
        }
        
        scrollview.ResetPosition();
    }

    protected override void PanelDidShow()
    {
        base.PanelDidShow();
    }

    protected override void PanelWillHide()
    {
        base.PanelWillHide();
        if(characterIntroductionTypeString == "Music")
        {
            SoundManager.Instance.BackgroundSoundSource.Stop();
            SoundManager.Instance.PlayBackgroundSound("NormalEnd");
        }
    }
}
