using System.Collections.Generic;
public class CustomPacket
{
	static Dictionary<string, int> packetDefinitions = null;

	private static Dictionary<int, string> reverseDefinitions;

	private static int PacketValueCount;
	private string _value;

	public static void DefinePacket (string packetName)
	{
	}

	public static void ClearPackets (){
		packetDefinitions.Clear ();
		PacketValueCount = 0;
	}

	public CustomPacket ()
	{}

	public CustomPacket (string packetName)
	{
		SetPacketValue (packetName);
	}

   	public void SetPacketValue (string packetName){
	}

	public CustomPacket (int packetValue)
	{

	}
}
