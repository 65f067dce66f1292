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
	public void AWifiMatchFindsTheOtherDeviceAndItsPacketReachesTheHandler()
	{
		StartGame();
		PacketHandler handler = new PacketHandler();
		FathomPeer.customMessageProcessor = handler;
		int connected = 0;
		FathomPeer.PlayerConnectedListener = delegate(NetConnection connection) { Interlocked.Increment(ref connected); };

		// The game's peer finds no host on the Wi-Fi, so it hosts.
		NetManager.Instance.StartNetworking(MultiplayerType.WiFi, null);
		Assert.True(RunUntil(() => FathomPeer.peerType == PeerType.Server));

		// The other device looks, finds the game's peer and joins it.
		FathomPeer other = new GameObject("Other device").AddComponent<FathomPeer>();
		FathomPeer.instance = other;
		FathomPeer.StartPeer(PeerType.Client, DashConstants.BUILD_VERSION, true);
		other.DiscoverLocalWifiPeers(30f);
		Assert.True(RunUntil(() => connected == 2 && FathomPeer.playerID == 1));

		// Its packet arrives at the game's peer, whose handler gets it by name with its values.
		FathomPeer.SendCustomPacket(new CustomPacket("RemoteCharacter"), false, NetDeliveryMethod.ReliableOrdered, 3, "Kara", 1.5f);
		Assert.True(RunUntil(() => handler.packet != null));
		Assert.Equal("RemoteCharacter", handler.packet);
		Assert.Equal(new object[] { 3, "Kara", 1.5f }, handler.parameters);
	}

	private class OtherDevice : Bluetooth
	{
		public void Receive(BluetoothMessage message) { ProcessDataMessage(ref message); }
	}

	[Fact]
	public void ABluetoothPacketSentBeforeThePlugInNamesThePeerIsReadBackByTheOtherDevice()
	{
		PacketHandler handler = new PacketHandler();
		Bluetooth.customMessageProcessor = handler;
		OtherDevice other = new GameObject("Other device").AddComponent<OtherDevice>();

		// No SetPeerID yet, so the packet names no sender. Sending reaches no plug-in here; the
		// packet as it travels is read by the other device.
		Bluetooth.SendCustomPacket(new CustomPacket("RemoteGlider"), false, NetDeliveryMethod.ReliableOrdered, 3, "Kara", 1.5f);
		other.Receive(Bluetooth.CustomPacketMessage(new CustomPacket("RemoteGlider"), false, new object[] { 3, "Kara", 1.5f }));
		Assert.Equal("RemoteGlider", handler.packet);
		Assert.Equal(new object[] { 3, "Kara", 1.5f }, handler.parameters);
	}
}
