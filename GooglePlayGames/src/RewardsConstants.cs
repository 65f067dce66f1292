/// <summary>
/// The rewards popups' answers: RECO asks for the recommended rewards.
/// </summary>
public static class RewardsConstants
{
	public const string RECO = "reco";
}
