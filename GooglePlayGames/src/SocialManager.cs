/// <summary>
/// The game's ids with the social and ad services it signs up to.
/// </summary>
public static class SocialManager
{
	public const string ChartboostAppId = "";
	public const string ChartboostSignature = "";
}
