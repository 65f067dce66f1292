/// <summary>
/// Where the player logged in from.
/// </summary>
public enum LoginOriginType
{
	NONE,
	FACEBOOK
}
