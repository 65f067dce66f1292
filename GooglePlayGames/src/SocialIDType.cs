/// <summary>
/// The social network an id sent to the server belongs to.
/// </summary>
public enum SocialIDType
{
}
