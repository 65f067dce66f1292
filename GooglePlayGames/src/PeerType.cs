/// <summary>
/// The role a peer plays in a match.
/// </summary>
public enum PeerType
{
	None,
	Server,
	Client
}
