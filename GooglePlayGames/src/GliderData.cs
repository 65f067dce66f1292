/// <summary>
/// Glider data: the glider types a player can fly, the default glider first.
/// </summary>
public class GliderData
{
	public enum GliderType
	{
		Kitblade,
		Blossum,
		Regis2
	}
}
