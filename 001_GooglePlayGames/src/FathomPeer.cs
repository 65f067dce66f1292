using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Fathom.Network;


/// <summary>
/// This class handles all the peer discovery and communication logic for you in a single class.
/// </summary>
/// <remarks>
/// All what you need to do is:
/// <ul>
/// <li>Start a client or server peer.</li>
/// <li>Connect to each other by simple passing IP:Port string (i.e. "127.0.0.1:9999") to both.</li>
/// <li>Have the peers send predefined messages which you can send and receive using <see cref="CustomPacket"/>.</li>
/// </ul>
/// The default implementation of this class supports any number of clients but the following Unity3D components
/// needs to be placed on the same game object which is defines the main host peer:
/// <ul>
/// <li>NetMatchmaker</li>
/// <li>FathomPeer</li>
/// </ul>
/// </remarks>
public class FathomPeer : MonoBehaviour, iPeer
{
	
	public static Action<NetConnection> PlayerDisconnectedListener;
	public static Action<string, IPEndPoint> UnconnectedGameInviteListener;
	public static Action<IPEndPoint> UnconnectedGameInviteAcceptedListener;
	public static Action<IPEndPoint> UnconnectedGameInviteRejectionListener;
	public static Action<IPEndPoint> UnconnectedGameInviteCancellationListener;
	public static Action UnconnectedGameInviteTimeoutListener;
	public static Action PeerDiscoveryTimeoutListener;
	public static Action PeerLostFocusListener;
	public static Action PeerGainedFocusListener;
	public static Action<NetConnection> PlayerConnectedListener = null;
	
	//The Match Maker object used when this peer is acting as a server.
	public static NetMatchmaker netMatchmaker;

	/// <summary>
	/// The found host callback.
	/// </summary>
	public static Action FoundHostListener;
	/// <summary>
	/// Check or set whether this peer can be discovered automatically in the local Wifi or not.
	/// </summary>

	public static bool Discoverable;
	
	public static bool PersistWhenFocusLost;
	
	public static bool HostHasAuthority;
	
	protected static volatile string gameVersion;
	protected static volatile string deviceName;

	private static volatile string _ipAddress;
	
	public static FathomPeer instance;
	
	//The thread that will launch code to start the host peer.
	private static Thread  peerThread;
	
	//This outgoing message object defines data you want to put in your message, then actually sends it.
	//Use this object when you want to send a message from either the front or back end.
	protected NetOutgoingMessage out_Msg;
	//This incoming message object is the result of NetPeer.ReadMessage and hold data you need to decipher
	//if you ahve a message in the queue.
	protected NetIncomingMessage inc_Msg;
	
	//The message buffer for buffered messages.  This buffer can be added to when you send via a custommessage
	//by using one of the SendCustomMessage calls, or by ssending state via another class.  This will set 
	//the buffered bool to true, and the message buffer for the network update will be flushed.
	private static List<BufferedMessage> bufferedMessages;

	//IP Endpoints come in from UDP datagrams from PeerA that says, hey wherever you guys are, use this
	//IP next time, because I've connected.  After both peers have connected, IPEndPoints will be defined 
	//for all in the class, since they'll both send new idpendpoints to the client peer.
	protected List<IPEndPoint> IPEndPoints;
	
	//The messages sent using peer.send  get put in the peer queue and the ULDP ack system gets to work.
	protected static NetPeer peer;	

		//////////////////    AUTHORITATIVE TIMING STATISTICS /////////////////////
		//used for timing purposes
		public static PeerType peerType;
		private float recRemoteTime;
		private float approxRemoteTime;
		private float pingTime;
		private float[] pings;
		private int pingCount;
		
		private static int _maxConnectionsCount;

	
	private float totalTimeout;
	
	private volatile List<NetIncomingMessage> messageQueue;
	private volatile List<NetIncomingMessage> unconnectedMessageQueue;
	
	private static bool messageQueueRunning;
	
	private static volatile iCustomMessageProcessor _cmp;
	
	//Keeps track of all net observers.  When a NetID is sent, we check this dictionary to call a net function.
	//They may not exist in scene, which is OK we'll send one out and have one created across all peers.
	private static Dictionary<int, NetObserver> observers;
	public static int MyObserverCount;

	
	//This is set in ConnectionApproved to assign this local peer with a unique ID
	public static int playerID;


	
	protected void SendBuffered(NetConnection recipient)
	{

	}

	protected static void SendCustomPacket(BufferedMessage bufferedMessage)
	{
	}	
	
	protected static void SendCustomPacket(BufferedMessage bufferedMessage, NetConnection recipient)
	{
	}
	
	
	public static void SendCustomPacket(CustomPacket type, bool buffered, NetDeliveryMethod sendMethod, params object[] parameters)
	{
	}
	
	public static void SendCustomPacket(CustomPacket type, bool buffered, NetDeliveryMethod sendMethod, NetConnection recipient, params object[] parameters)
	{
	}
	

	/// <summary>
	/// Sends game invite to peer at the given IP and port
	/// </summary>
	public static void SendGameInvite(IPEndPoint recipient, float timeout = 10f)
	{
	}
	
	public static void SendGameInviteAcceptance(IPEndPoint recipient)
	{
	}
	
	public static void SendGameInviteRejection(IPEndPoint recipient)
	{
	}
	
	public static void SendGameInviteCancellation(IPEndPoint recipient)
	{
	}
	
	public static void SendUnconnectedCustomMessage(CustomPacket type, IPEndPoint recipient, params object[] parameters)
	{
	}
	
	//Send the movement and velocity and rotation vectors across.
	//Who cares about turn direction -- can be inferred from vector.x or vector.z / vector.y not needed;
	public void SendTransformState (int observerID, Vector3 position, Quaternion rotation, Vector3 moveDir){

	}
	

	
	/// <summary>
	/// Start this peer with the specified startRole and gameVersion.
	/// </summary>
	public static void StartPeer (PeerType startRole, string _gameVersion, bool _hostHasAuthority, int MaxConnections = 1, bool persistWhenFocusLost = false)
	{
	}
	
	public static void StopPeer (string reason = "undefined")
	{
	}
	
	/// <summary>
	/// Closes the established connections.
	/// </summary>
	/// <remarks>
	/// This method will issue disonnect message on all the connections and waits for the peer to be
	/// able to gracefully deal with this issue.
	/// </remarks>
	public static void CloseConnections (string reason = "undefined")
	{
	}		public static void SwitchRole(PeerType assumeThisRole)
	{

	}
	
	private void PeerThread ()
	{

	}
/////////////////////////////////    Peer discovery     /////////////////////////////////////////////		
	
	private static void SendLocalPeerDiscoveryRequest()
	{
	}		public void DiscoverLocalWifiPeers(float timeout)
	{
	
		
	}		public void StopLocalWifiPeerDiscovery()
	{
	
	}

	
	
	private void ReceivedDiscoveryResponse(ref NetIncomingMessage inc_Msg)
	{

	}	

///////////////////////////////     Peer discovery     ////////////////////////////////////////////

	
	/// <summary>
	/// Callback implementation of the client peers.
	/// </summary>
	/// <param name="inc_Msg">
	/// A <see cref="NetIncomingMessage"/>
	/// </param>
	private void ClientProcessor(ref NetIncomingMessage inc_Msg)
	{
	}
	
	/// <summary>
	/// Callback implementation of the host peers.
	/// </summary>
	/// <param name="inc_Msg">
	/// A <see cref="NetIncomingMessage"/>
	/// </param>
	private void HostProcessor(ref NetIncomingMessage inc_Msg)
	{
	}
	
	/// <summary>
	/// This is called when a client connects.  The host will then send all of the endpoints to all of the clients.  
	/// </summary>
	private void SendIPEndPoints(NetConnection destination)
	{
	}
	
	
		
	/// <summary>
	/// Forwards the player id.  This is part of connect to the server.
	/// The FathomPlayerCore object needs the player ID to create all under
	/// the correct parent. I don't know how this will be changed in the peer to peer model
	/// </summary>
	/// <param name='destination'>
	/// Destination.
	/// </param>

	private void AssignPlayerID(NetConnection destination)
	{
	}
	
	//Don't expose static SDKConnection to allow Peer instantiation if someone doesn't inherit
	public static bool MessageQueueRunning{
		
		set{
			messageQueueRunning = value;
		}
		
	}
	
	public static iCustomMessageProcessor customMessageProcessor{
		
		set{
			_cmp = value;
		}
		
	}
	
	protected void AddMessageToQueue(NetIncomingMessage msg)
	{
	}
	
	protected void AddUnconnectedMessageToQueue(NetIncomingMessage msg)
	{
	}
	
	void Update(){
	}
	
	private void ProcessDataMessage(ref NetIncomingMessage inc_Msg)
	{
	}	
	private void ProcessUnconnectedDataMessage(ref NetIncomingMessage inc_Msg)
	{
	}	
	
	private void ProcessReceivedIPEndPoints(ref NetIncomingMessage inc_Msg)
	{
		//all clients will receive this message, and all clients will need to disconnect from the host and connect to each other.
		IPEndPoints.Clear ();
		byte endPointCount = inc_Msg.ReadByte();
		for (int i = 0; i < endPointCount; i++)
		{
			IPEndPoint newRecipient = inc_Msg.ReadIPEndPoint();
			
			//don't connect to yourself
			if (newRecipient.Port == inc_Msg.SenderConnection.LocalEndpoint.Port && newRecipient.Address.Equals (inc_Msg.SenderConnection.LocalEndpoint.Address))
			{
				continue;
			}
		}
	}
	private void ProcessGameState(ref NetIncomingMessage inc_Msg)
	{
		
		UnityEngine.Debug.LogError("ProcesstGameState needs to be figured out");


	}	
	private void ProcessTransformState(ref NetIncomingMessage inc_Msg)
	{

	}
	
		private void ProcessGetBuffered(ref NetIncomingMessage inc_Msg)
	{
		
		NetOutgoingMessage newMessage = peer.CreateMessage();
		
	}
	
	private void ProcessNetDestroy(ref NetIncomingMessage inc_Msg)
	{

	}	
	
	
	public void AddObserver(NetObserver addThis)
	{
	}
	
	public static void RemoveObserver(NetObserver removeThis)
	{
	}

	
	public void SendNetCall(int netID, string method, params object[] parameters)
	{

	}
	
	private void ProcessNetCall(ref NetIncomingMessage inc_Msg)
	{
	}
	
	private void ProcessNetInstantiation(ref NetIncomingMessage inc_Msg)
	{
	}	private static void SendNetInstantiation(string objectToInsantiate, int observerID)
	{

	}
	
	
	public void SendNetDestroy(int observerID)
	{
	}	
	
	public void ProcessReceivePlayerID(ref NetIncomingMessage inc_Msg)
	{
		
	}
	
	void OnDestroy()
	{
	}
	
	void OnApplicationPause(bool paused)
	{
	}
}
