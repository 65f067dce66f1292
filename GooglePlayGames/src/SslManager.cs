using System;

/// <summary>
/// Checks the secure connection to the game's servers; PingFailed is told when a check fails.
/// </summary>
public class SslManager
{
	public static readonly SslManager Instance = new SslManager();

	public event Action PingFailed;
}
