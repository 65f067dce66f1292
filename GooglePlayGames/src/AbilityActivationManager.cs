/// <summary>
/// Runs the riders' abilities in a race.
/// </summary>
public class AbilityActivationManager : SingletonManager<AbilityActivationManager>
{
	/// <summary>
	/// How far an active ability lifts the player; the boss follows at the same height.
	/// </summary>
	public float heightOffset;
}
