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

		// Connected once both ends are linked; Disconnected once either end closes the link.
		public NetConnectionStatus Status { get; private set; }

		// The other end's address.
		public IPEndPoint RemoteEndPoint
		{
			get { return RemoteConnection == null ? null : RemoteConnection.LocalEndpoint; }
		}

		internal NetConnection(IPEndPoint localEndpoint)
		{
			LocalEndpoint = localEndpoint;
		}

		internal void Link(NetPeer remotePeer, NetConnection remoteConnection)
		{
			RemotePeer = remotePeer;
			RemoteConnection = remoteConnection;
			Status = NetConnectionStatus.Connected;
		}

		// Closes the link at both ends; each peer is told through a StatusChanged message.
		public void Disconnect(string byeMessage)
		{
			if (Status != NetConnectionStatus.Connected)
				return;
			Status = NetConnectionStatus.Disconnected;
			RemoteConnection.Status = NetConnectionStatus.Disconnected;
			RemoteConnection.RemotePeer.Unlink(this, byeMessage);
			RemotePeer.Unlink(RemoteConnection, byeMessage);
		}
	}
}
