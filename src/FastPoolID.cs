/// <summary>
/// Ids of the FastPoolManager pools that code names; the scene configures the pools under them. The values stay apart
/// from the pool ids that code uses as literals (1, 3, 4, 6, 8, 15, 33, 36, 40, 66, 2256).
/// </summary>
public enum FastPoolID
{
	Big_Bomb_3 = 50,
	Laser = 51
}
