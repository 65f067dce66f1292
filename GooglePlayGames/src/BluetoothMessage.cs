using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine;

public class BluetoothMessage
{
	private byte[] data;
	
	private int currentReadPosition;
	
	public BluetoothMessage()
	{
		data = new byte[0];
	}
	
	public BluetoothMessage(byte[] initData)
	{
		// The given array is kept as it is, not copied, and reading starts at its first byte.
		data = initData;
	}
	
	public void Write(byte toWrite)
	{
		Append(new byte[] { toWrite });
	}
	
	public void Write(int toWrite)
	{
		Append(System.BitConverter.GetBytes(toWrite));
	}
	public void Write(bool toWrite)
	{
		Write(toWrite ? (byte)1 : (byte)0);
	}
	public void Write(float toWrite)
	{
		// The float's bits are sent unchanged as an int: 1.0f goes out as 0x3F800000, the bytes 00
		// 00 80 3F.
		FloatInt32Union union = new FloatInt32Union();
		union.ValueAsFloat = toWrite;
		Write(union.ValueAsInt32);
	}
	
	// A null string is written as an empty one, which is how the reader reads it back.
	public void Write(string toWrite)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(toWrite ?? "");
		Write(bytes.Length);
		Append(bytes);
	}

	/// <summary>
	/// Adds the bytes after those already written.
	/// </summary>
	private void Append(byte[] bytes)
	{
		// Each write copies the whole buffer into a new array, so writing many small values costs
		// time that grows with the square of the message size.
		byte[] grown = new byte[Data.Length + bytes.Length];
		System.Buffer.BlockCopy(Data, 0, grown, 0, Data.Length);
		System.Buffer.BlockCopy(bytes, 0, grown, Data.Length, bytes.Length);
		data = grown;
	}

	/// <summary>
	/// The message's bytes; a message nothing was written to is empty.
	/// </summary>
	public byte[] Data
	{
		get { return data ?? new byte[0]; }
	}

	// Reads go forward from the start of the data: a byte or bool takes one byte, an int or
	// float four (little-endian), a string an int length then that many UTF-8 bytes.

	public byte ReadByte()
	{
		// Reading past the end throws IndexOutOfRangeException.
		return data[currentReadPosition++];
	}

	public bool ReadBool()
	{
		return ReadByte() != 0;
	}

	public int ReadInt()
	{
		int value = System.BitConverter.ToInt32(data, currentReadPosition);
		currentReadPosition += 4;
		return value;
	}

	public float ReadFloat()
	{
		FloatInt32Union union = new FloatInt32Union();
		union.ValueAsInt32 = ReadInt();
		return union.ValueAsFloat;
	}

	public string ReadString()
	{
		int length = ReadInt();
		// The length comes from the data itself; a length past the end makes GetString throw
		// ArgumentOutOfRangeException.
		string value = System.Text.Encoding.UTF8.GetString(data, currentReadPosition, length);
		currentReadPosition += length;
		return value;
	}
	
	/// <summary>
	/// Both fields share offset 0, so setting one and reading the other reinterprets the same four
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	private struct FloatInt32Union
	{
		[FieldOffset(0)] public int ValueAsInt32;
		[FieldOffset(0)] public float ValueAsFloat;
	};
	
}
