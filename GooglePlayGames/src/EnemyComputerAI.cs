/// <summary>
/// A computer-driven enemy on the track.
/// </summary>
public class EnemyComputerAI : BaseMonoBehaviour
{
	/// <summary>
	/// Whether an environment bullet that touches this enemy counts as a hit.
	/// </summary>
	public bool validHitObject;
}
