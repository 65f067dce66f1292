/// <summary>
/// The world being played, with its profile once one is chosen.
/// </summary>
public class WorldPlay
{
	public static readonly WorldPlay Instance = new WorldPlay();

	public WorldProfile worldProfile;
}
