/// <summary>
/// Collects settings for a peer session: an identifier, a service type, minimum and maximum peer
/// counts, and delegates to call when a player connects or disconnects. The constructor presets the
/// service type and a range of 1 to 8 peers. The identifier and both callbacks stay null until they
/// are set. Each setter replaces one value as given.
/// </summary>
public class MultiPeerConfig
{    
	private const string DEFAULT_SERVICE_TYPE = "mc-multipeerconnection";
    private const int DEFAULT_MIN_PEER_COUNT = 1;
    private const int DEFAULT_MAX_PEER_COUNT = 8;
    
	private string identifier;
    private string serviceType;
    private int minPeerCount;
    private int maxPeerCount;
    
	private iOSMultiPeer.PlayerStatusChangeDelegate playerConnectedCallback;
    private iOSMultiPeer.PlayerStatusChangeDelegate playerDisconnectedCallback;
    
	public MultiPeerConfig()
    {
		serviceType = DEFAULT_SERVICE_TYPE;
		minPeerCount = DEFAULT_MIN_PEER_COUNT;
		maxPeerCount = DEFAULT_MAX_PEER_COUNT;
    }
    
	public void SetIdentifier(string _identifier)
    {
		identifier = _identifier;
    }
    
	public void SetServiceType(string _serviceType)
    {
		serviceType = _serviceType;
    }
    
	public void SetMinimumPeerCount(int _minPeerCount)
    {
		minPeerCount = _minPeerCount;
    }
    
	public void SetMaximumPeerCount(int _maxPeerCount)
    {
		maxPeerCount = _maxPeerCount;
    }
    
	public void SetPlayerConnectedCallback(iOSMultiPeer.PlayerStatusChangeDelegate callback)
    {
		playerConnectedCallback = callback;
    }
    
	public void SetPlayerDisconnectedCallback(iOSMultiPeer.PlayerStatusChangeDelegate callback)
    {
		playerDisconnectedCallback = callback;
    }
}
