/// <summary>
/// The player's in-app standing: a subscription, and parental control, each of which turns ads off.
/// Nothing is bought here and no parental control is set.
/// </summary>
public static class InAppUtility
{
	public static bool Subscriber;

	public static bool HasParentalControl()
	{
		return false;
	}
}
