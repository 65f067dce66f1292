// Stand-in for Lidgren's NetIncomingMessage (imported by the game as Fathom.Network): reads back a sent message's values in order.
using System.IO;
using System.Net;

namespace Fathom.Network
{
	public class NetIncomingMessage
	{
		private readonly BinaryReader reader;

		// The receiving peer's end of the link the message came over.
		public NetConnection SenderConnection { get; private set; }

		public NetIncomingMessageType MessageType { get; private set; } = NetIncomingMessageType.Data;

		// Where the message came from: the sending peer's address.
		public IPEndPoint SenderEndPoint { get; private set; }

		internal NetIncomingMessage(byte[] data, NetConnection senderConnection)
		{
			reader = new BinaryReader(new MemoryStream(data));
			SenderConnection = senderConnection;
			if (senderConnection != null)
				SenderEndPoint = senderConnection.RemoteEndPoint;
		}

		internal NetIncomingMessage(NetIncomingMessageType type, byte[] data, NetConnection senderConnection, IPEndPoint senderEndPoint)
			: this(data, senderConnection)
		{
			MessageType = type;
			SenderEndPoint = senderEndPoint;
		}

		public int ReadInt32()
		{
			return reader.ReadInt32();
		}

		public float ReadFloat()
		{
			return reader.ReadSingle();
		}

		public bool ReadBoolean()
		{
			return reader.ReadBoolean();
		}

		public string ReadString()
		{
			return reader.ReadString();
		}

		public byte ReadByte()
		{
			return reader.ReadByte();
		}

		public IPEndPoint ReadIPEndPoint()
		{
			byte[] address = reader.ReadBytes(reader.ReadByte());
			return new IPEndPoint(new IPAddress(address), reader.ReadInt32());
		}
	}
}
