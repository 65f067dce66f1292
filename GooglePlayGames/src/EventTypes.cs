/// <summary>
/// The kinds of event a tutorial pointer waits for.
/// </summary>
public enum EventTypes
{
	OnGameStateChanged
}
