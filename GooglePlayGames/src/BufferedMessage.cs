using Fathom.Network;

/// <summary>
/// A message a peer keeps to send again to peers that connect later: the packet, how it is sent and its
/// parameters.
/// </summary>
public class BufferedMessage
{
	public CustomPacket type;
	public NetDeliveryMethod sendMethod;
	public object[] parameters;

	public BufferedMessage(CustomPacket type, NetDeliveryMethod sendMethod, object[] parameters)
	{
		this.type = type;
		this.sendMethod = sendMethod;
		this.parameters = parameters;
	}
}
