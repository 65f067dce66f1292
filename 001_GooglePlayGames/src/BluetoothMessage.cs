using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine;

public class BluetoothMessage
{
	private byte[] data;
	
	private int currentReadPosition;
	
	public BluetoothMessage()
	{
		
	}
	
	public BluetoothMessage(byte[] initData)
	{
		data = initData;
	}
	
	public void Write(byte toWrite)
	{

	}
	
	public void Write(int toWrite)
	{
	
	}
	public void Write(bool toWrite)
	{
	
	
	}
	public void Write(float toWrite)
	{
	
		

	}
	
	public void Write(string toWrite)
	{
    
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
		string value = System.Text.Encoding.UTF8.GetString(data, currentReadPosition, length);
		currentReadPosition += length;
		return value;
	}
	
	[StructLayout(LayoutKind.Explicit)]
	private struct FloatInt32Union
	{
		[FieldOffset(0)] public int ValueAsInt32;
		[FieldOffset(0)] public float ValueAsFloat;
	};
	
}
