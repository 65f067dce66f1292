// Stand-in for Lidgren's NetDeliveryMethod (imported by the game as Fathom.Network): in this process every send arrives, in order.
namespace Fathom.Network
{
	public enum NetDeliveryMethod
	{
		Unreliable,
		ReliableOrdered,
	}
}

namespace Fathom.Network
{
	// The kinds of message a peer reads; every kind reaches the peer here.
	public enum NetIncomingMessageType
	{
		StatusChanged,
		UnconnectedData,
		Data,
		DiscoveryRequest,
		DiscoveryResponse,
	}

	public enum NetConnectionStatus
	{
		None,
		Connected,
		Disconnected,
	}

	public enum NetPeerStatus
	{
		NotRunning,
		Running,
	}
}
