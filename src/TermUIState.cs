/*
 * Game GUI terms panel: OK closes it and, while Game.IsAgreeTerm is 0, asks for consent. Agreeing
 * sets IsAgreeTerm to 1 and pushes the display-name confirmation panel, while declining changes
 * nothing.
 */
using UnityEngine;



public class TermUIState : AnimatedPanel {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OK()
	{
		GameGui.instance.PopPanel("TermUIState");
		
		if (Game.IsAgreeTerm == 0)
		{
			var title = Language.Get("txt_terms", "UIStrings");
			var message = "Do You Agree?";
			AlertPanel.Show(title, message, 
			                (bool ok) => {
				if (ok)
				{
					Game.IsAgreeTerm = 1;
					GameGui.instance.PushPanel("ConfirmDisplayNameUIState");
				}
				return;
				},
			                true, false);
		}
	} 

	public void Cancel() 
	{
		GameGui.instance.PopPanel("TermUIState");
	}
}
