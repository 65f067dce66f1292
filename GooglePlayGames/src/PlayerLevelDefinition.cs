/// <summary>
/// What a player level grants for sharing: coins for a Twitter share, a Facebook share, and a
/// Twitter share of a cross-promoted app. No shares are rewarded until values are set.
/// </summary>
public class PlayerLevelDefinition
{
	public int sp_twitterShareAward;
	public int sp_facebookShareAward;
	public int sp_twitterPromoShareAward;
}
