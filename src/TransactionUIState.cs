/// <summary>
/// Panel that closes itself by asking GameGui to pop it by name.
/// </summary>
public class TransactionUIState : RemoteLinkPanel
{
	public void PopSelf()
	{
		// Self-delete.
		GameGui.instance.PopPanel("TransactionUIState");
	}
}
