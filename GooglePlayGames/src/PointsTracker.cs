/// <summary>
/// The events sent as a run's challenges progress and complete; each carries a ChallengeEventInfo
/// as its value.
/// </summary>
public static class PointsTracker
{
	public const string CHALLENGE_COMPLETED = "challengeCompleted";
	public const string CHALLENGE_GAMEPLAY_PROGRESS = "challengeGameplayProgress";
}
