
/// <summary>
/// Pops this panel after setting the sound manager's continuePlayBackground flag to true.
/// </summary>
public class HowToPlayUIState : AnimatedPanel
{
	public void PopSelf()
	{
		SoundManager.Instance.continuePlayBackground=true;
		GameGui.instance.PopPanel("HowToPlayUIState");
	}
}
