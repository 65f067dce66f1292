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
	{}
	
	private void SetupEventListeners()
	{}
	
	private void TrackSelectCountdownEvent(EventParamsInfo epi)
	{}
	
	private void TrackSelected(EventParamsInfo epi)
	{}
	
	private void RemotePlayerDisconnect(EventParamsInfo epi)
	{}

	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event, so it should not
	/// change state.
	/// </summary>
	private void OnGUI()
	{}
	
	private void PlayerOneTrackSelectGUI()
	{}
	
	private void PlayerTwoTrackSelectGUI()
	{}
	
	private void OnDestroy()
	{}
}
