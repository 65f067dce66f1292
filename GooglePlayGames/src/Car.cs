/// <summary>
/// The player's craft: the smallest angle it turns by.
/// </summary>
public static class Car
{
	public static float MinimumAngle;
}
