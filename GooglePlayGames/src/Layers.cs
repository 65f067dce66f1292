/// <summary>
/// The game's own layers.
/// </summary>
public static class Layers
{
	public const int HUD_LAYER = 8;
}
