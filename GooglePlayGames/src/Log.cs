using UnityEngine;

/// <summary>
/// The game's log, by channel.
/// </summary>
public class Log
{
	public enum LogChannel
	{
		INVENTORY
	}

	public static readonly Log Instance = new Log();

	public void LogUtil(string message, LogChannel channel)
	{
		Debug.Log(channel + ": " + message);
	}
}
