/// <summary>
/// A custom packet received by name, ready to process the rest of its message.
/// </summary>
public class DataUnion
{
	public CustomPacket customPacket;

	public DataUnion(string packetName)
	{
		customPacket = new CustomPacket(packetName);
	}
}
