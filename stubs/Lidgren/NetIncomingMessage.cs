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

		internal NetIncomingMessage(byte[] data, NetConnection senderConnection)
		{
			reader = new BinaryReader(new MemoryStream(data));
			SenderConnection = senderConnection;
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
