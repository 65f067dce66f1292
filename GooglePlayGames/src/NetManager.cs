/*
 * Starts a Bluetooth or local Wi-Fi peer, then waits for the remote player's glider and character
 * events. StartNetworking stores the callback and clears both flags. Each event sets its flag, and
 * once both are set while a callback is held, the callback runs once with ShowRemotePlayer and no
 * parameters.
 */
using UnityEngine;
using FathomSchema;


public class NetManager : SingletonManager<NetManager>, F_EventListener
{
    public delegate void PanelFunctionDelegate(PanelFunctions function, string[] parameters);
	private PanelFunctionDelegate remotePlayerInfoLoadedCallback;

	private bool GotRemoteCharacter = false;
	private bool GotRemoteGlider = false;
	public SplineMover splineMover;
	
	private void Start()
	{
		// RemoteGlider and RemoteCharacter handle the events of their own names.
		F_EventManager.AddListener(this);
	}
	
	private void RemoteGlider(EventParamsInfo epi)
	{
		GotRemoteGlider = true;
		StartIfGotAllRemotePlayerInfo();
	}
	
	private void RemoteCharacter(EventParamsInfo epi)
	{
		GotRemoteCharacter = true;
		StartIfGotAllRemotePlayerInfo();
	}
	
	private void StartIfGotAllRemotePlayerInfo()
	{
		if (!GotRemoteCharacter || !GotRemoteGlider || remotePlayerInfoLoadedCallback == null)
			return;

		// Clearing it before the call means a repeated event finds nothing to call, and a callback
		// that StartNetworking sets from inside this one is kept.
		PanelFunctionDelegate callback = remotePlayerInfoLoadedCallback;
		remotePlayerInfoLoadedCallback = null;
		callback(PanelFunctions.ShowRemotePlayer, new string[0]);
	}
	
	public void StartNetworking(MultiplayerType mpType, PanelFunctionDelegate _remotePlayerInfoLoadedCallback)
	{
		remotePlayerInfoLoadedCallback = _remotePlayerInfoLoadedCallback;
		// Clearing the flags drops remote info from an earlier session.
		GotRemoteCharacter = false;
		GotRemoteGlider = false;

		if (mpType == MultiplayerType.Bluetooth)
		{
			Bluetooth.StartBTPeerWithPicker(DashConstants.BUILD_VERSION);
		}
		else
		{
			// The first peer to look finds none and hosts; the next one finds it and joins.
			FathomPeer.Discoverable = true;
			FathomPeer.StartPeer(PeerType.Client, DashConstants.BUILD_VERSION, true);
			FathomPeer.PeerDiscoveryTimeoutListener = delegate { FathomPeer.SwitchRole(PeerType.Server); };
			FathomPeer.instance.DiscoverLocalWifiPeers(5f);
		}
	}
}
