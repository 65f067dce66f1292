/// <summary>
/// Mounts a racer on its glider: the glider mounted, or null.
/// </summary>
public class MountGlider : BaseMonoBehaviour
{
	public Glider MountedGlider;
}
