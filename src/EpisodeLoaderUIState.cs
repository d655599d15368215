using UnityEngine;

/// <summary>
/// This UI state shows the image of the selected episode
/// and closes itself when the hand is touched
/// </summary>
public class EpisodeLoaderUIState : AnimatedPanel
{
    public UITexture image;
    [SerializeField]
    public Texture2D[] textures;
    /// <summary>
    /// Set by EpisodeItem before this panel is pushed, and read when the panel is about to show.
    /// </summary>
    public static int selectStage = 0;
    
	protected override void PanelWillShow()
	{
        load(selectStage);
	}

    public void load(int imageIdx)
    {
        image.mainTexture = textures[imageIdx];
    }

    public void onTouchHand()
    {
        PopSelf();
    }
}
