/// <summary>
/// Ids of the FastPoolManager pools that code names; the scene configures the pools under them.
/// </summary>
public enum FastPoolID
{
	Big_Bomb_3,
	Laser
}
