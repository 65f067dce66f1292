using System.Threading;
using Fathom.Network;
using UnityEngine;
using Xunit;

public class MultiplayerTests : StandInTest
{
	private class PacketHandler : iCustomMessageProcessor
	{
		public volatile string packet;
		public object[] parameters;

		public void ProcessCustomMessage(string packetType, params object[] parameters)
		{
			this.parameters = parameters;
			packet = packetType;
		}
	}

	// The peers' threads work beside the frames, so each frame waits a moment for them.
	private static bool RunUntil(System.Func<bool> done)
	{
		return StandInLoop.RunUntil(() => { Thread.Sleep(5); return done(); }, 900);
	}

	[Fact]
	public void TwoPeersFindEachOtherConnectAndOnesPacketReachesTheOthersHandler()
	{
		PacketHandler handler = new PacketHandler();
		FathomPeer.customMessageProcessor = handler;
		bool hostFound = false;
		int connected = 0;
		FathomPeer.FoundHostListener = delegate { hostFound = true; };
		FathomPeer.PlayerConnectedListener = delegate(NetConnection connection) { Interlocked.Increment(ref connected); };

		FathomPeer.instance = new GameObject("Host").AddComponent<FathomPeer>();
		FathomPeer.Discoverable = true;
		FathomPeer.StartPeer(PeerType.Server, DashConstants.BUILD_VERSION, true);
		FathomPeer client = new GameObject("Client").AddComponent<FathomPeer>();
		FathomPeer.instance = client;
		FathomPeer.StartPeer(PeerType.Client, DashConstants.BUILD_VERSION, true);
		client.DiscoverLocalWifiPeers(30f);

		// Both ends hear of the connection once the client has found the host and joined it.
		Assert.True(RunUntil(() => hostFound && connected == 2));
		Assert.True(RunUntil(() => FathomPeer.playerID == 1));

		// The client's packet arrives at the host, whose handler gets it by name with its values.
		FathomPeer.SendCustomPacket(new CustomPacket("RemoteCharacter"), false, NetDeliveryMethod.ReliableOrdered, 3, "Kara", 1.5f);
		Assert.True(RunUntil(() => handler.packet != null));
		Assert.Equal("RemoteCharacter", handler.packet);
		Assert.Equal(new object[] { 3, "Kara", 1.5f }, handler.parameters);
	}

	private class EndPointPeer : FathomPeer
	{
		public System.Collections.Generic.List<System.Net.IPEndPoint> EndPoints { get { return IPEndPoints; } }
	}

	[Fact]
	public void AClientJoiningLaterHearsOfThePeerThatJoinedBeforeIt()
	{
		System.Collections.Concurrent.ConcurrentBag<System.Net.IPEndPoint> joined = new System.Collections.Concurrent.ConcurrentBag<System.Net.IPEndPoint>();
		FathomPeer.PlayerConnectedListener = delegate(NetConnection connection) { joined.Add(connection.RemoteEndPoint); };
		FathomPeer.instance = new GameObject("Host").AddComponent<FathomPeer>();
		FathomPeer.Discoverable = true;
		FathomPeer.StartPeer(PeerType.Server, DashConstants.BUILD_VERSION, true, 2);
		FathomPeer first = new GameObject("First").AddComponent<FathomPeer>();
		FathomPeer.instance = first;
		FathomPeer.StartPeer(PeerType.Client, DashConstants.BUILD_VERSION, true);
		first.DiscoverLocalWifiPeers(30f);
		Assert.True(RunUntil(() => joined.Count == 2));
		System.Net.IPEndPoint firstAddress = System.Linq.Enumerable.First(joined, e => e.Port != 9999);

		// The host tells the newcomer where the peers already with it are.
		EndPointPeer second = new GameObject("Second").AddComponent<EndPointPeer>();
		FathomPeer.instance = second;
		FathomPeer.StartPeer(PeerType.Client, DashConstants.BUILD_VERSION, true);
		second.DiscoverLocalWifiPeers(30f);
		Assert.True(RunUntil(() => second.EndPoints.Contains(firstAddress)));
	}

	[Fact]
	public void ABluetoothMessageWrittenReadsBackTheSameValues()
	{
		BluetoothMessage written = new BluetoothMessage();
		written.Write(CustomPacket.NetCall);
		written.Write(-70000);
		written.Write(true);
		written.Write(0.25f);
		written.Write("Road Glider ✓");
		written.Write(false);

		BluetoothMessage read = new BluetoothMessage(written.Data);
		Assert.Equal(CustomPacket.NetCall, read.ReadByte());
		Assert.Equal(-70000, read.ReadInt());
		Assert.True(read.ReadBool());
		Assert.Equal(0.25f, read.ReadFloat());
		Assert.Equal("Road Glider ✓", read.ReadString());
		Assert.False(read.ReadBool());
	}
}
