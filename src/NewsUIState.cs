/*
 * News panel whose close sets continuePlayBackground before it pops itself.
 */
using UnityEngine;

public class NewsUIState : RemoteLinkPanel {

	public NewsUIState()
    {
    }

    public void PopSelf()
    {

        SoundManager.Instance.continuePlayBackground = true;
        GameGui.instance.PopPanel("NewsUIState");
    }
}
