/// <summary>
/// Two modes the game can be in: PLAYING and EDITOR.
/// </summary>
public enum GameMode
{
	PLAYING,
	EDITOR
}
