// Stand-in for Lidgren's NetPeerConfiguration (imported by the game as Fathom.Network): the port a peer listens on.
namespace Fathom.Network
{
	public class NetPeerConfiguration
	{
		public int Port;

		// All peers of this process share one application, so the identifier is not kept.
		public NetPeerConfiguration(string appIdentifier)
		{
		}
	}
}
