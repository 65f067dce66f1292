/// <summary>
/// Locks and unlocks the player's input: the tutorial's lock and unlock of movement.
/// </summary>
public static class LockInput
{
	public const string LOCK_INPUT = Tutorial.LOCK_TUTORIAL_MOVEMENT;
	public const string UNLOCK_INPUT = Tutorial.UNLOCK_TUTORIAL_MOVEMENT;
}
