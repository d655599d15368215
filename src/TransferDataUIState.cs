/*
 * When shown, fills a label with localized ID and password captions followed by Game.UserName and
 * Game.Password; it also pops itself by name.
 */
using UnityEngine;

public class TransferDataUIState : AnimatedPanel
{
	[SerializeField]
	private string UserIDLabelKey;
	[SerializeField]
	private string UserPasswordLabelKey;
	public string page = "UIStrings";
	[SerializeField]
	private UILabel label;

	protected override void PanelWillShow()
	{
		// Indices 2 and 3 place each value after its caption.
		label.text = string.Format(" {0} : {2} \n {1}: {3}",
			Language.Get(UserIDLabelKey, page),
			Language.Get(UserPasswordLabelKey, page),
			Game.UserName,
			Game.Password);
	}

	public void PopSelf()
	{
		GameGui.instance.PopPanel("TransferDataUIState");
	}
}
