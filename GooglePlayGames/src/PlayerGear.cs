/// <summary>
/// What the player flies with: the glide wing chosen now.
/// </summary>
public class PlayerGear
{
	public GlideWing currentGlideWing = new GlideWing();
}
