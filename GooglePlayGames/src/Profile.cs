/// <summary>
/// The player's profile events: a purchase has been made.
/// </summary>
public static class Profile
{
	public const string DID_PURCHASE = "didPurchase";
}
