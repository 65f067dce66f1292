/// <summary>
/// Gameplay events named by type; each travels on F_Event under its own name.
/// </summary>
public enum GameEventTypes
{
	Event_EnvironmentRemover,
	Event_PlayerTakeDamage
}
