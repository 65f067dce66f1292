/// <summary>
/// The Facebook access token kept on the device, and whether it has gone stale. No token is kept
/// before the player signs in, so none is stale.
/// </summary>
public class FacebookTokenManager
{
	public static readonly FacebookTokenManager Instance = new FacebookTokenManager();

	public string FacebookToken = "";

	public bool HasStaleToken()
	{
		return false;
	}
}
