/// <summary>
/// The iOS multipeer connection: its callbacks name the peer whose status changed.
/// </summary>
public class iOSMultiPeer
{
	public delegate void PlayerStatusChangeDelegate(string playerID);
}
