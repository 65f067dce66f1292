/// <summary>
/// Facebook's addresses the game checks before talking to Facebook.
/// </summary>
public static class FacebookStatics
{
	public const string FacebookMediaUrl = "https://graph.facebook.com";
}
