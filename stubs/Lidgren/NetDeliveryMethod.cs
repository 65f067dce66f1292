// Stand-in for Lidgren's NetDeliveryMethod (imported by the game as Fathom.Network): in this process every send arrives, in order.
namespace Fathom.Network
{
	public enum NetDeliveryMethod
	{
		Unreliable,
		ReliableOrdered,
	}
}
