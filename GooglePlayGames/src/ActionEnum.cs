/// <summary>
/// The player actions that hide a tutorial pointer.
/// </summary>
public enum ActionEnum
{
	worldDrum
}
