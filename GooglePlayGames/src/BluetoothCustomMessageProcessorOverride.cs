/*
 * Takes custom packets by name with their parameters, returning at once while no object tagged
 * NetworkKeeper exists. Its switch has only a default branch, so no packet type is acted on.
 * Connections are logged, and a disconnect also clears the remote player's ready flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Fathom.Network;

public class BluetoothCustomMessageProcessorOverride : iCustomMessageProcessor
{
	private static bool localPlayerReady;

	private static string remoteCharacter, remoteCostume, remoteGlider, remotePaint;
	
	private static Dictionary<string, int> remotescores;
	
	private static bool remotePlayerReady = false;

	/// <summary>
	/// Bluetooth's net instantiation takes its NetObserver from this object.
	/// </summary>
	public GameObject LockedCharacterScreen;
	
	public static void SetLocalPlayerReady(bool _localPlayerReady)
	{
		localPlayerReady = _localPlayerReady;
	}

	public void ProcessCustomMessage(string packetType, params object[] parameters)
	{
		if(GameObject.FindGameObjectWithTag("NetworkKeeper") == null) {
			return;
		}
		
	    switch(packetType)
	    {
			default:
	      break;

	    }
  }
	
	public void PlayerConnectedListener(string playerID)
	{
		Debug.Log ("player connected, bluetooth: " + playerID);
	}

	public void PlayerDisconnectedListener(string playerID)
	{
		Debug.Log ("player disconnected, bluetooth: " + playerID);
		remotePlayerReady = false;
	}
}
