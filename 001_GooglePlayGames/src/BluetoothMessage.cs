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
	
	[StructLayout(LayoutKind.Explicit)]
	private struct FloatInt32Union
	{
		[FieldOffset(0)] public int ValueAsInt32;
		[FieldOffset(0)] public float ValueAsFloat;
	};
	
}
