// Stand-in for Lidgren's NetPeerConfiguration (imported by the game as Fathom.Network): the port a peer listens on.
namespace Fathom.Network
{
	public class NetPeerConfiguration
	{
		// 0 lets the peer take a free port when it starts.
		public int Port;
		public int MaximumConnections = 32;

		// All peers of this process share one application, so the identifier is not kept.
		public NetPeerConfiguration(string appIdentifier)
		{
		}

		// Every kind of message reaches the peer here, so nothing needs enabling.
		public void EnableMessageType(NetIncomingMessageType type)
		{
		}
	}
}
