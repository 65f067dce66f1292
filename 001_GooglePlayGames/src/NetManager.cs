using UnityEngine;
using FathomSchema;


public class NetManager : SingletonManager<NetManager>, F_EventListener
{
    /// <summary>
    /// Callback type that receives a panel function and its string parameters.
    /// </summary>
    public delegate void PanelFunctionDelegate(PanelFunctions function, string[] parameters);
	private PanelFunctionDelegate remotePlayerInfoLoadedCallback;

	/// <summary>
	/// One flag for each piece of remote player info, the character and the glider.
	/// </summary>
	private bool GotRemoteCharacter = false;
	private bool GotRemoteGlider = false;
	public SplineMover splineMover;
	
	private void Start()
	{}
	
	private void RemoteGlider(EventParamsInfo epi)
	{}
	
	private void RemoteCharacter(EventParamsInfo epi)
	{}
	
	private void StartIfGotAllRemotePlayerInfo()
	{}
	
	public void StartNetworking(MultiplayerType mpType, PanelFunctionDelegate _remotePlayerInfoLoadedCallback)
	{}
}
