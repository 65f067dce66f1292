// Stand-in for Lidgren's NetPeer (imported by the game as Fathom.Network): carries messages between the peers of this process.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Fathom.Network
{
	public class NetPeer
	{
		// The started peers of this process by port; Connect reaches only these.
		private static readonly ConcurrentDictionary<int, NetPeer> started = new ConcurrentDictionary<int, NetPeer>();
		// Ports handed to peers started on port 0.
		private static int lastFreePort = 50000;

		private readonly NetPeerConfiguration configuration;
		private readonly ConcurrentQueue<NetIncomingMessage> received = new ConcurrentQueue<NetIncomingMessage>();
		private readonly List<NetConnection> connections = new List<NetConnection>();

		public NetPeer(NetPeerConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public NetPeerStatus Status { get; private set; }

		// A copy of the open connections.
		public List<NetConnection> Connections
		{
			get
			{
				lock (connections)
					return new List<NetConnection>(connections);
			}
		}

		public int ConnectionsCount
		{
			get
			{
				lock (connections)
					return connections.Count;
			}
		}

		private IPEndPoint EndPoint
		{
			get { return new IPEndPoint(IPAddress.Loopback, configuration.Port); }
		}

		public void Start()
		{
			if (configuration.Port == 0)
				configuration.Port = Interlocked.Increment(ref lastFreePort);
			started[configuration.Port] = this;
			Status = NetPeerStatus.Running;
		}

		// Closes every connection and stops answering.
		public void Shutdown(string bye)
		{
			foreach (NetConnection connection in Connections)
				connection.Disconnect(bye);
			Status = NetPeerStatus.NotRunning;
			((ICollection<KeyValuePair<int, NetPeer>>)started).Remove(new KeyValuePair<int, NetPeer>(configuration.Port, this));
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

		// Links to the peer started on the endpoint's port, when it has room, and tells both peers through a
		// StatusChanged message; null when no such peer runs or it is full.
		public NetConnection Connect(IPEndPoint remoteEndPoint)
		{
			NetPeer remote;
			if (!started.TryGetValue(remoteEndPoint.Port, out remote) || remote.ConnectionsCount >= remote.configuration.MaximumConnections)
				return null;
			NetConnection local = Connect(remoteEndPoint.Address.ToString(), remoteEndPoint.Port);
			Link(local, "connected");
			remote.Link(local.RemoteConnection, "connected");
			return local;
		}

		private void Link(NetConnection connection, string reason)
		{
			lock (connections)
				connections.Add(connection);
			Enqueue(NetIncomingMessageType.StatusChanged, StatusData(NetConnectionStatus.Connected, reason), connection, connection.RemoteEndPoint);
		}

		internal void Unlink(NetConnection connection, string reason)
		{
			lock (connections)
				connections.Remove(connection);
			Enqueue(NetIncomingMessageType.StatusChanged, StatusData(NetConnectionStatus.Disconnected, reason), connection, connection.RemoteEndPoint);
		}

		private static byte[] StatusData(NetConnectionStatus status, string reason)
		{
			NetOutgoingMessage data = new NetOutgoingMessage();
			data.Write((byte)status);
			data.Write(reason);
			return data.ToArray();
		}

		private void Enqueue(NetIncomingMessageType type, byte[] data, NetConnection connection, IPEndPoint sender)
		{
			received.Enqueue(new NetIncomingMessage(type, data, connection, sender));
		}

		public NetOutgoingMessage CreateMessage()
		{
			return new NetOutgoingMessage();
		}

		public void SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method)
		{
			recipient.RemotePeer.received.Enqueue(new NetIncomingMessage(msg.ToArray(), recipient.RemoteConnection));
		}

		public void SendMessage(NetOutgoingMessage msg, List<NetConnection> recipients, NetDeliveryMethod method, int sequenceChannel)
		{
			foreach (NetConnection recipient in recipients)
				if (recipient.Status == NetConnectionStatus.Connected)
					SendMessage(msg, recipient, method);
		}

		// A discovery request reaches the peer started on that port in this process, if any.
		public void DiscoverLocalPeers(int serverPort)
		{
			NetPeer remote;
			if (started.TryGetValue(serverPort, out remote))
				remote.Enqueue(NetIncomingMessageType.DiscoveryRequest, new byte[0], null, EndPoint);
		}

		public void SendDiscoveryResponse(NetOutgoingMessage msg, IPEndPoint recipient)
		{
			SendUnconnected(NetIncomingMessageType.DiscoveryResponse, msg, recipient);
		}

		public void SendUnconnectedMessage(NetOutgoingMessage msg, IPEndPoint recipient)
		{
			SendUnconnected(NetIncomingMessageType.UnconnectedData, msg, recipient);
		}

		private void SendUnconnected(NetIncomingMessageType type, NetOutgoingMessage msg, IPEndPoint recipient)
		{
			NetPeer remote;
			if (started.TryGetValue(recipient.Port, out remote))
				remote.Enqueue(type, msg.ToArray(), null, EndPoint);
		}

		// The next message sent to this peer, or null when none is waiting.
		public NetIncomingMessage ReadMessage()
		{
			NetIncomingMessage msg;
			return received.TryDequeue(out msg) ? msg : null;
		}
	}
}
