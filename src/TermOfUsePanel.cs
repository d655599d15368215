/*
 * Remote link panel whose only added action removes itself from the splash scene's panel stack.
 */
using UnityEngine;

public class TermOfUsePanel : RemoteLinkPanel {

	public void PopSelf()
	{
		SplashSceneGui.instance.PopPanel("TermOfUsePanel");
	}
}
