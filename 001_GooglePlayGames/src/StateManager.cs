/// <summary>
/// The run's state that outlasts a crash: how many invincible revives are left.
/// </summary>
public class StateManager : SingletonManager<StateManager>
{
	public int invincibleReviveRevivesRemaining;
}
