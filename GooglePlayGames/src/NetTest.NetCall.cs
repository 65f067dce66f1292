/// <summary>
/// The sender of NetTest's [NetCall] method: the message is added here, and the call goes through
/// the running Wi-Fi peer to the peers it is connected to, whose observer of this object runs it
/// on their NetTest.
/// </summary>
public partial class NetTest
{
    private void NetCall_TestMessage(string message)
    {
        TestMessage(message);

        NetObserver netObserver = GetComponent<NetObserver>();
        if (netObserver != null && FathomPeer.instance != null && FathomPeer.peerType != PeerType.None)
        {
            FathomPeer.instance.SendNetCall(netObserver.observerID, "TestMessage", message);
        }
    }
}
