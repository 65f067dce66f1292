/// <summary>
/// A world's profile: whether it is the tutorial world.
/// </summary>
public class WorldProfile
{
	public bool isTutorialWorld;
}
