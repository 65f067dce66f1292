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
    }
    
	public void SetIdentifier(string _identifier)
    {
    }
    
	public void SetServiceType(string _serviceType)
    {
    }
    
	public void SetMinimumPeerCount(int _minPeerCount)
    {
    }
    
	public void SetMaximumPeerCount(int _maxPeerCount)
    {
    }
    
	public void SetPlayerConnectedCallback(iOSMultiPeer.PlayerStatusChangeDelegate callback)
    {
    }
    
	public void SetPlayerDisconnectedCallback(iOSMultiPeer.PlayerStatusChangeDelegate callback)
    {
    }
}
