/*
 * RemoteLinkPanel variant with a back button that pops this panel.
 */
using UnityEngine;

public class RewardUIState : RemoteLinkPanel {

    public GameObject backButton;
    


    public void PopSelf()
    {
		GameGui.instance.PopPanel("RewardUIState");
    }


    

}
