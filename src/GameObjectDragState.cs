public enum GameObjectDragState
{
	STOP,
	MOVE
}
