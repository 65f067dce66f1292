/// <summary>
/// The user's gliders: the one flown now, the default glider until another is chosen.
/// </summary>
public class UserGliders
{
	public GliderData.GliderType CurrentGlider;
}
