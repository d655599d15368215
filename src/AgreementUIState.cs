/*
 * Removes the agreement panel by name through the shared GameGui instance.
 */
using UnityEngine;

public class AgreementUIState : RemoteLinkPanel
{
	public void PopSelf(){
		GameGui.instance.PopPanel("AgreementUIState");
	}
}
