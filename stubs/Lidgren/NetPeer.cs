// Stand-in for Lidgren's NetPeer (imported by the game as Fathom.Network): carries messages between the peers of this process.
using System.Collections.Concurrent;
using System.Net;

namespace Fathom.Network
{
	public class NetPeer
	{
		// The started peers of this process by port; Connect reaches only these.
		private static readonly ConcurrentDictionary<int, NetPeer> started = new ConcurrentDictionary<int, NetPeer>();

		private readonly NetPeerConfiguration configuration;
		private readonly ConcurrentQueue<NetIncomingMessage> received = new ConcurrentQueue<NetIncomingMessage>();

		public NetPeer(NetPeerConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public void Start()
		{
			started[configuration.Port] = this;
		}

		// The host is not looked up: the peer started on that port in this process answers, or null when there is none.
		public NetConnection Connect(string host, int port)
		{
			NetPeer remote;
			if (!started.TryGetValue(port, out remote))
			{
				return null;
			}
			NetConnection local = new NetConnection(new IPEndPoint(IPAddress.Loopback, configuration.Port));
			NetConnection other = new NetConnection(new IPEndPoint(IPAddress.Loopback, port));
			local.Link(remote, other);
			other.Link(this, local);
			return local;
		}

		public NetOutgoingMessage CreateMessage()
		{
			return new NetOutgoingMessage();
		}

		public void SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method)
		{
			recipient.RemotePeer.received.Enqueue(new NetIncomingMessage(msg.ToArray(), recipient.RemoteConnection));
		}

		// The next message sent to this peer, or null when none is waiting.
		public NetIncomingMessage ReadMessage()
		{
			NetIncomingMessage msg;
			return received.TryDequeue(out msg) ? msg : null;
		}
	}
}
