using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The client of the arena's UWS game server: the player, the player's values by key, and the
/// requests made to the server. This build has no server, so a request runs at once against these
/// local copies.
/// </summary>
public class UWS_Control
{
	private static UWS_Control instance;

	public static UWS_Control Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new UWS_Control();
			}
			return instance;
		}
	}

	public UWS_Player Player = new UWS_Player();
	public UWS.GameData gameData = new UWS.GameData();

	public Dictionary<string, int> playerData = new Dictionary<string, int>();

	/// <summary>
	/// A coroutine that sends the request; with no server to wait for, the request runs on the
	/// coroutine's first step.
	/// </summary>
	public IEnumerator RequestProcessing(Action request)
	{
		request();
		yield break;
	}

	public void SavePlayerData()
	{
		UWS.PersistManager.Instance.SaveData();
	}

	/// <summary>
	/// Sends the game's data to the server; with no server, it is saved on the device.
	/// </summary>
	public void PutGameRequest(RequestType type)
	{
		UWS.PersistManager.Instance.SaveData();
	}
}
