using System.Collections.Generic;
using UnityEngine;
using FathomSchema;


public class MultiplayerTrackSelectScreen : F_Panel, F_EventListener
{
	private bool countingDown;
	/// <summary>
	/// Float so the countdown can be lowered by frame time rather than whole steps.
	/// </summary>
	private float countdownNumber;
	[SerializeField] private Dictionary<string, string> trackNames; // track ID, track name
	
	public override void SetupPanel()
	{
		countingDown = false;
		countdownNumber = 0f;
		SetupEventListeners();
	}
	
	private void SetupEventListeners()
	{
		// The handlers take the events of their own names: the host's countdown, its track and a peer leaving.
		F_EventManager.RemoveListener(this);
		F_EventManager.AddListener(this);
	}
	
	private void TrackSelectCountdownEvent(EventParamsInfo epi)
	{
		// Each tick of the host's countdown carries the seconds left.
		countingDown = true;
		countdownNumber = System.Convert.ToSingle(epi.value);
	}
	
	private void TrackSelected(EventParamsInfo epi)
	{
		countingDown = false;
		Debug.Log("MultiplayerTrackSelectScreen: track selected " + epi.value);
		Close();
	}
	
	private void RemotePlayerDisconnect(EventParamsInfo epi)
	{
		countingDown = false;
		Close();
	}

	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event, so it should not
	/// change state.
	/// </summary>
	private void OnGUI()
	{
		// The host picks the track; the other player watches the countdown.
		if (FathomPeer.peerType == PeerType.Server)
			PlayerOneTrackSelectGUI();
		else
			PlayerTwoTrackSelectGUI();
	}
	
	private void PlayerOneTrackSelectGUI()
	{
		if (trackNames == null)
			return;

		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		foreach (KeyValuePair<string, string> track in trackNames)
		{
			if (GUILayout.Button(track.Value))
				FathomPeer.SendCustomPacket(new CustomPacket("TrackSelected"), false, Fathom.Network.NetDeliveryMethod.ReliableOrdered, track.Key);
		}
		if (countingDown)
			GUILayout.Label(Mathf.CeilToInt(countdownNumber).ToString());
		GUILayout.EndArea();
	}
	
	private void PlayerTwoTrackSelectGUI()
	{
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.Label(countingDown ? Mathf.CeilToInt(countdownNumber).ToString() : "Waiting for the other player to pick a track");
		GUILayout.EndArea();
	}
	
	private void OnDestroy()
	{
		F_EventManager.RemoveListener(this);
	}
}
