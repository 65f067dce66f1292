/// <summary>
/// Pairs a special event with the player's rewards and rank in it.
/// </summary>
public class ClaimableEventData
{
	public SpecialEventData eventData;
	public System.Collections.Generic.List<Reward> rewards;
	public int Rank;
}
