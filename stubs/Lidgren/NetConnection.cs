// Stand-in for Lidgren's NetConnection (imported by the game as Fathom.Network): one end of a link between two peers of this process.
using System.Net;

namespace Fathom.Network
{
	public class NetConnection
	{
		// This end's own address: loopback and the owning peer's port.
		public IPEndPoint LocalEndpoint { get; private set; }

		internal NetPeer RemotePeer { get; private set; }
		// The other end, which the remote peer's received messages name as their sender.
		internal NetConnection RemoteConnection { get; private set; }

		internal NetConnection(IPEndPoint localEndpoint)
		{
			LocalEndpoint = localEndpoint;
		}

		internal void Link(NetPeer remotePeer, NetConnection remoteConnection)
		{
			RemotePeer = remotePeer;
			RemoteConnection = remoteConnection;
		}
	}
}
