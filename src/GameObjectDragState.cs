/// <summary>
/// Holds one of two drag states, MOVE or STOP.
/// </summary>
public enum GameObjectDragState
{
	MOVE,
	STOP
}
