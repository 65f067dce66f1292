/// <summary>
/// The promotions the world drum can offer.
/// </summary>
public enum PromotionType
{
	DAILY_REWARD
}
