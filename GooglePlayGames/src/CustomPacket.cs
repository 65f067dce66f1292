using System.Collections.Generic;
public class CustomPacket
{
	static Dictionary<string, int> packetDefinitions = new Dictionary<string, int> ();

	private static Dictionary<int, string> reverseDefinitions = new Dictionary<int, string> ();

	private static int PacketValueCount;
	private string _value;

	/// <summary>
	/// The built-in packet kinds, sent as a message's first byte.
	/// </summary>
	public const byte TestPacket = 0;
	public const byte ReceiveTransformState = 1;
	public const byte NetCall = 2;
	public const byte NetInstantiate = 3;
	public const byte NetDestroy = 4;
	public const byte CustomMessage = 5;
	public const byte ReceivePlayerID = 6;
	public const byte ReceiveIPEndPoints = 7;
	public const byte GameInvite = 8;
	public const byte GameInviteAcceptance = 9;
	public const byte GameInviteRejection = 10;
	public const byte GameInviteCancellation = 11;

	public static void DefinePacket (string packetName)
	{
		if (packetDefinitions.ContainsKey (packetName))
			return;

		// Values count up from zero in definition order: defining A and then B gives A 0 and B 1.
		// A repeated name keeps its first value.
		packetDefinitions.Add (packetName, PacketValueCount);
		reverseDefinitions [PacketValueCount] = packetName;
		PacketValueCount++;
	}

	/// <summary>
	/// Only the name map and the counter are reset. reverseDefinitions keeps its entries until new
	/// definitions overwrite them from 0 upward.
	/// </summary>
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
		// A packet named before it was defined defines itself, so both peers know it by name.
		DefinePacket (packetName);
		_value = packetName;
	}

	public CustomPacket (int packetValue)
	{
		// A value that was never defined throws KeyNotFoundException.
		SetPacketValue (reverseDefinitions [packetValue]);
	}

	/// <summary>
	/// The packet's name, which is how it travels between peers.
	/// </summary>
	public override string ToString ()
	{
		return _value;
	}

	/// <summary>
	/// Hands this packet, by its name, to the Bluetooth peer's custom message processor with the
	/// parameters that follow whether it was buffered and the sender's peer id.
	/// </summary>
	public void ProcessCustomMessage (ref BluetoothMessage inc_Msg)
	{
		// The buffered flag and the sender's peer id are read only to move past them to the
		// parameters.
		inc_Msg.ReadBool ();
		inc_Msg.ReadString ();
		Bluetooth.customMessageProcessor.ProcessCustomMessage (_value, Bluetooth.ReadParameters (ref inc_Msg));
	}
}
