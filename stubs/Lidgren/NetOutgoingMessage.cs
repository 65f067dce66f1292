// Stand-in for Lidgren's NetOutgoingMessage (imported by the game as Fathom.Network): the values written, in order.
using System.IO;
using System.Net;

namespace Fathom.Network
{
	public class NetOutgoingMessage
	{
		private readonly MemoryStream data = new MemoryStream();
		private readonly BinaryWriter writer;

		internal NetOutgoingMessage()
		{
			writer = new BinaryWriter(data);
		}

		public void Write(byte value)
		{
			writer.Write(value);
		}

		public void Write(int value)
		{
			writer.Write(value);
		}

		public void Write(float value)
		{
			writer.Write(value);
		}

		/// <summary>
		/// A bool takes a whole byte here; Lidgren packs it into one bit.
		/// </summary>
		public void Write(bool value)
		{
			writer.Write(value);
		}

		public void Write(string value)
		{
			writer.Write(value);
		}

		public void Write(IPEndPoint endPoint)
		{
			byte[] address = endPoint.Address.GetAddressBytes();
			writer.Write((byte)address.Length);
			writer.Write(address);
			writer.Write(endPoint.Port);
		}

		internal byte[] ToArray()
		{
			return data.ToArray();
		}
	}
}
