/// <summary>
/// Which social platforms the device has: Game Center on iOS and Google Play games on Android,
/// so neither on other platforms.
/// </summary>
public class SocialIntegrationManager
{
	public static readonly SocialIntegrationManager Instance = new SocialIntegrationManager();

	public bool IsGameCenterPresent
	{
		get { return UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer; }
	}

	public bool IsGooglePlayPresent
	{
		get { return UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android; }
	}
}
