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
	
	/// <summary>
	/// Volatile because the peer thread reads these when it answers discovery requests.
	/// </summary>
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
	
	/// <summary>
	/// Filled by the peer thread and drained by Update. Volatile covers only the reference, so
	/// every access to a list goes through a lock.
	/// </summary>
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

	//The port hosts listen on, and clients look for hosts on.
	private const int PORT = 9999;

	//The NetPeer and the role this component runs. The static peer and peerType are those of the peer last
	//started, which the static calls use; a second peer of the same process keeps its own here.
	private NetPeer localPeer;
	private PeerType localRole;

	//Seconds left to wait for the answer to a game invite this peer sent.
	private float inviteTimeout;


	
	/// <summary>
	/// Replays every buffered custom packet to one newcomer in the order they were first sent.
	/// </summary>
	protected void SendBuffered(NetConnection recipient)
	{
		if (bufferedMessages == null)
			return;

		foreach (BufferedMessage bufferedMessage in bufferedMessages)
			SendCustomPacket(bufferedMessage, recipient);
	}

	/// <summary>
	/// Resends pass buffered as false, so a replayed packet is not stored in the buffer a second
	/// time.
	/// </summary>
	protected static void SendCustomPacket(BufferedMessage bufferedMessage)
	{
		SendCustomPacket(bufferedMessage.type, false, bufferedMessage.sendMethod, bufferedMessage.parameters);
	}	
	
	protected static void SendCustomPacket(BufferedMessage bufferedMessage, NetConnection recipient)
	{
		SendCustomPacket(bufferedMessage.type, false, bufferedMessage.sendMethod, recipient, bufferedMessage.parameters);
	}
	
	
	public static void SendCustomPacket(CustomPacket type, bool buffered, NetDeliveryMethod sendMethod, params object[] parameters)
	{
		//Buffered packets are sent again to every peer that connects later.
		if (buffered)
		{
			// The packet is buffered before it is sent, so it is recorded even if the send throws.
			if (bufferedMessages == null)
				bufferedMessages = new List<BufferedMessage>();
			bufferedMessages.Add(new BufferedMessage(type, sendMethod, parameters));
		}

		peer.SendMessage(CustomPacketMessage(type, parameters), peer.Connections, sendMethod, 0);
	}
	
	public static void SendCustomPacket(CustomPacket type, bool buffered, NetDeliveryMethod sendMethod, NetConnection recipient, params object[] parameters)
	{
		if (buffered)
		{
			if (bufferedMessages == null)
				bufferedMessages = new List<BufferedMessage>();
			bufferedMessages.Add(new BufferedMessage(type, sendMethod, parameters));
		}

		// Sent to one connection only, but a buffered packet is still replayed later to every
		// newcomer.
		peer.SendMessage(CustomPacketMessage(type, parameters), recipient, sendMethod);
	}
	

	/// <summary>
	/// Sends game invite to peer at the given IP and port
	/// </summary>
	public static void SendGameInvite(IPEndPoint recipient, float timeout = 10f)
	{
		// An invite travels outside any connection and carries this device's name.
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.GameInvite);
		msg.Write(deviceName);
		peer.SendUnconnectedMessage(msg, recipient);

		// Update counts this down, and at zero with no answer it fires
		// UnconnectedGameInviteTimeoutListener. Sending another invite restarts the countdown.
		instance.inviteTimeout = timeout;
	}
	
	public static void SendGameInviteAcceptance(IPEndPoint recipient)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.GameInviteAcceptance);
		peer.SendUnconnectedMessage(msg, recipient);
	}
	
	public static void SendGameInviteRejection(IPEndPoint recipient)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.GameInviteRejection);
		peer.SendUnconnectedMessage(msg, recipient);
	}
	
	public static void SendGameInviteCancellation(IPEndPoint recipient)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.GameInviteCancellation);
		peer.SendUnconnectedMessage(msg, recipient);

		// Zero stops the countdown, so a cancelled invite never times out.
		instance.inviteTimeout = 0f;
	}
	
	public static void SendUnconnectedCustomMessage(CustomPacket type, IPEndPoint recipient, params object[] parameters)
	{
		peer.SendUnconnectedMessage(CustomPacketMessage(type, parameters), recipient);
	}
	
	//Send the movement and velocity and rotation vectors across.
	//Who cares about turn direction -- can be inferred from vector.x or vector.z / vector.y not needed;
	public void SendTransformState (int observerID, Vector3 position, Quaternion rotation, Vector3 moveDir){
		out_Msg = peer.CreateMessage();
		// Layout after the type byte: an int id, 3 position floats, 4 rotation floats, moveDir x
		// and z, then Time.time. ProcessTransformState reads the fields in this same order.
		out_Msg.Write(CustomPacket.ReceiveTransformState);
		out_Msg.Write(observerID);
		out_Msg.Write(position.x);
		out_Msg.Write(position.y);
		out_Msg.Write(position.z);
		out_Msg.Write(rotation.x);
		out_Msg.Write(rotation.y);
		out_Msg.Write(rotation.z);
		out_Msg.Write(rotation.w);
		out_Msg.Write(moveDir.x);
		out_Msg.Write(moveDir.z);
		out_Msg.Write(Time.time);
		// Unreliable delivery, so a lost state is not sent again.
		peer.SendMessage(out_Msg, peer.Connections, NetDeliveryMethod.Unreliable, 0);
	}
	

	
	/// <summary>
	/// Start this peer with the specified startRole and gameVersion.
	/// </summary>
	public static void StartPeer (PeerType startRole, string _gameVersion, bool _hostHasAuthority, int MaxConnections = 1, bool persistWhenFocusLost = false)
	{
		// Precondition: a FathomPeer must be in the scene. Otherwise instance stays null and the
		// first use of instance below throws.
		peerType = startRole;
		gameVersion = _gameVersion;
		HostHasAuthority = _hostHasAuthority;
		_maxConnectionsCount = MaxConnections;
		PersistWhenFocusLost = persistWhenFocusLost;
		deviceName = SystemInfo.deviceName;

		// Observers survive restarts. The map is created only when it is null, so ids from before
		// a role switch stay registered.
		if (observers == null)
			observers = new Dictionary<int, NetObserver>();

		//The peer of the scene.
		if (instance == null)
			instance = FindObjectOfType(typeof(FathomPeer)) as FathomPeer;

		//Hosts listen on the known port; a client takes any free one.
		NetPeerConfiguration config = new NetPeerConfiguration(gameVersion);
		config.Port = startRole == PeerType.Server ? PORT : 0;
		config.MaximumConnections = MaxConnections;
		// Lidgren leaves these message types off by default; without them, discovery and invite
		// messages never reach ReadMessage.
		config.EnableMessageType(NetIncomingMessageType.DiscoveryRequest);
		config.EnableMessageType(NetIncomingMessageType.DiscoveryResponse);
		config.EnableMessageType(NetIncomingMessageType.UnconnectedData);
		//A peer this component already runs gives way to the new one.
		if (instance.localPeer != null)
			instance.localPeer.Shutdown("restarting");
		peer = new NetPeer(config);
		peer.Start();

		instance.localPeer = peer;
		instance.localRole = startRole;
		instance.IPEndPoints = new List<IPEndPoint>();
		instance.messageQueue = new List<NetIncomingMessage>();
		instance.unconnectedMessageQueue = new List<NetIncomingMessage>();
		// The queues were replaced above, so anything still queued for the previous peer is
		// dropped.
		messageQueueRunning = true;

		peerThread = new Thread(instance.PeerThread);
		// As a background thread it does not keep the process alive at quit.
		peerThread.IsBackground = true;
		peerThread.Start();
	}
	
	public static void StopPeer (string reason = "undefined")
	{
		if (peer == null)
			return;

		// Every connection is told to disconnect before the peer shuts down. Once the queue is
		// stopped, Update leaves queued data unhandled.
		CloseConnections(reason);
		peer.Shutdown(reason);
		peer = null;
		peerType = PeerType.None;
		messageQueueRunning = false;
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
		if (peer == null)
			return;

		foreach (NetConnection connection in peer.Connections)
			connection.Disconnect(reason);
	}		public static void SwitchRole(PeerType assumeThisRole)
	{
		StopPeer("switching role");
		// Restarts with the settings of the last StartPeer call; only the role changes. The port
		// follows the role: 9999 for a server, any free port otherwise.
		StartPeer(assumeThisRole, gameVersion, HostHasAuthority, _maxConnectionsCount, PersistWhenFocusLost);
	}
	
	private void PeerThread ()
	{
		//Runs until this component's peer is shut down, reading what reaches it; the data waits in the queues
		//for Update, on the main thread.
		NetPeer threadPeer = localPeer;
		// The peer is captured once, so this loop ends when the peer it started with stops
		// running, even after StartPeer replaces localPeer.
		while (threadPeer.Status == NetPeerStatus.Running)
		{
			NetIncomingMessage msg;
			while ((msg = threadPeer.ReadMessage()) != null)
			{
				// HostProcessor and ClientProcessor run on this thread, not the main one. The
				// connect and disconnect listeners they call must avoid Unity APIs, which work
				// only on the main thread.
				if (localRole == PeerType.Server)
					HostProcessor(ref msg);
				else
					ClientProcessor(ref msg);
			}
			// Sleeping 1 ms between polls keeps the loop from spinning while nothing arrives.
			Thread.Sleep(1);
		}
	}
/////////////////////////////////    Peer discovery     /////////////////////////////////////////////		
	
	private static void SendLocalPeerDiscoveryRequest()
	{
		// Broadcasts a request on the local network to port 9999, where hosts listen. Only hosts
		// with Discoverable set answer.
		peer.DiscoverLocalPeers(PORT);
	}		public void DiscoverLocalWifiPeers(float timeout)
	{
		// Sends one request. Answers count only while totalTimeout stays above zero, and Update
		// counts it down.
		totalTimeout = timeout;
		SendLocalPeerDiscoveryRequest();
	}		public void StopLocalWifiPeerDiscovery()
	{
		// At zero, late answers are ignored, and PeerDiscoveryTimeoutListener does not fire for
		// this search.
		totalTimeout = 0f;
	}

	
	
	private void ReceivedDiscoveryResponse(ref NetIncomingMessage inc_Msg)
	{
		//Only a host of the same game version will do, while the search lasts.
		string hostVersion = inc_Msg.ReadString();
		string hostName = inc_Msg.ReadString();
		if (hostVersion != gameVersion || totalTimeout <= 0f)
			return;

		UnityEngine.Debug.Log("Found host " + hostName + " at " + inc_Msg.SenderEndPoint);
		// Stopping at the first match means only one host is joined, even if several answer.
		StopLocalWifiPeerDiscovery();
		if (!IPEndPoints.Contains(inc_Msg.SenderEndPoint))
			IPEndPoints.Add(inc_Msg.SenderEndPoint);

		if (FoundHostListener != null)
			FoundHostListener();

		// Called on the peer thread right after FoundHostListener, which runs on that thread too.
		localPeer.Connect(inc_Msg.SenderEndPoint);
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
		switch (inc_Msg.MessageType)
		{
		case NetIncomingMessageType.DiscoveryResponse:
			ReceivedDiscoveryResponse(ref inc_Msg);
			break;
		case NetIncomingMessageType.StatusChanged:
			// The first byte of a StatusChanged message is the new NetConnectionStatus.
			NetConnectionStatus status = (NetConnectionStatus)inc_Msg.ReadByte();
			if (status == NetConnectionStatus.Connected && PlayerConnectedListener != null)
				PlayerConnectedListener(inc_Msg.SenderConnection);
			else if (status == NetConnectionStatus.Disconnected && PlayerDisconnectedListener != null)
				PlayerDisconnectedListener(inc_Msg.SenderConnection);
			break;
		case NetIncomingMessageType.Data:
			// Data waits in the queue until Update handles it on the main thread.
			AddMessageToQueue(inc_Msg);
			break;
		case NetIncomingMessageType.UnconnectedData:
			AddUnconnectedMessageToQueue(inc_Msg);
			break;
		}
	}
	
	/// <summary>
	/// Callback implementation of the host peers.
	/// </summary>
	/// <param name="inc_Msg">
	/// A <see cref="NetIncomingMessage"/>
	/// </param>
	private void HostProcessor(ref NetIncomingMessage inc_Msg)
	{
		switch (inc_Msg.MessageType)
		{
		case NetIncomingMessageType.DiscoveryRequest:
			//Only a discoverable host answers, with its game version and name.
			if (Discoverable)
			{
				NetOutgoingMessage response = localPeer.CreateMessage();
				response.Write(gameVersion);
				response.Write(deviceName);
				localPeer.SendDiscoveryResponse(response, inc_Msg.SenderEndPoint);
			}
			break;
		case NetIncomingMessageType.StatusChanged:
			NetConnectionStatus status = (NetConnectionStatus)inc_Msg.ReadByte();
			if (status == NetConnectionStatus.Connected)
			{
				//The newcomer gets its ID, the other peers' addresses and what was buffered so far.
				AssignPlayerID(inc_Msg.SenderConnection);
				SendIPEndPoints(inc_Msg.SenderConnection);
				SendBuffered(inc_Msg.SenderConnection);
				if (PlayerConnectedListener != null)
					PlayerConnectedListener(inc_Msg.SenderConnection);
			}
			else if (status == NetConnectionStatus.Disconnected && PlayerDisconnectedListener != null)
			{
				PlayerDisconnectedListener(inc_Msg.SenderConnection);
			}
			break;
		case NetIncomingMessageType.Data:
			AddMessageToQueue(inc_Msg);
			break;
		case NetIncomingMessageType.UnconnectedData:
			AddUnconnectedMessageToQueue(inc_Msg);
			break;
		}
	}
	
	/// <summary>
	/// This is called when a client connects.  The host will then send all of the endpoints to all of the clients.  
	/// </summary>
	private void SendIPEndPoints(NetConnection destination)
	{
		List<NetConnection> connections = localPeer.Connections;
		NetOutgoingMessage msg = localPeer.CreateMessage();
		msg.Write(CustomPacket.ReceiveIPEndPoints);
		// The count is one byte, matching the ReadByte in ProcessReceivedIPEndPoints.
		msg.Write((byte)connections.Count);
		foreach (NetConnection connection in connections)
			msg.Write(connection.RemoteEndPoint);
		// Uses ReliableOrdered on channel 0, like the player id message sent just before, so the
		// newcomer gets its id first.
		localPeer.SendMessage(msg, destination, NetDeliveryMethod.ReliableOrdered);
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
		//The host is player 0; each client is numbered in the order it joined.
		NetOutgoingMessage msg = localPeer.CreateMessage();
		msg.Write(CustomPacket.ReceivePlayerID);
		msg.Write(localPeer.ConnectionsCount);
		localPeer.SendMessage(msg, destination, NetDeliveryMethod.ReliableOrdered);
	}
	
	//Don't expose static SDKConnection to allow Peer instantiation if someone doesn't inherit
	public static bool MessageQueueRunning{
		
		set{
			// Write-only. False leaves incoming data waiting in the queues without dropping it;
			// the discovery and invite countdowns still run.
			messageQueueRunning = value;
		}
		
	}
	
	public static iCustomMessageProcessor customMessageProcessor{
		
		set{
			// Write-only. While none is set, custom messages are read and then dropped.
			_cmp = value;
		}
		
	}
	
	protected void AddMessageToQueue(NetIncomingMessage msg)
	{
		// Locked because the peer thread adds here while Update drains the list on the main
		// thread.
		lock (messageQueue)
			messageQueue.Add(msg);
	}
	
	protected void AddUnconnectedMessageToQueue(NetIncomingMessage msg)
	{
		lock (unconnectedMessageQueue)
			unconnectedMessageQueue.Add(msg);
	}
	
	void Update(){
		if (messageQueueRunning && messageQueue != null)
		{
			NetIncomingMessage[] received;
			lock (messageQueue)
			{
				// Copy and clear under the lock, then handle the messages outside it. Game code
				// never holds up the peer thread, and messages that arrive meanwhile wait for the
				// next frame.
				received = messageQueue.ToArray();
				messageQueue.Clear();
			}
			foreach (NetIncomingMessage msg in received)
			{
				inc_Msg = msg;
				ProcessDataMessage(ref inc_Msg);
			}

			// Invites also wait while the queue is stopped.
			lock (unconnectedMessageQueue)
			{
				received = unconnectedMessageQueue.ToArray();
				unconnectedMessageQueue.Clear();
			}
			foreach (NetIncomingMessage msg in received)
			{
				inc_Msg = msg;
				ProcessUnconnectedDataMessage(ref inc_Msg);
			}
		}

		if (totalTimeout > 0f)
		{
			// Counts in scaled game time: a 10 s timeout fires on the first frame at or past 10 s,
			// later when timeScale is below 1, and never while it is 0.
			totalTimeout -= Time.deltaTime;
			if (totalTimeout <= 0f)
			{
				StopLocalWifiPeerDiscovery();
				if (PeerDiscoveryTimeoutListener != null)
					PeerDiscoveryTimeoutListener();
			}
		}

		if (inviteTimeout > 0f)
		{
			inviteTimeout -= Time.deltaTime;
			// Fires once; from the next frame on, the countdown is at or below zero and is
			// skipped.
			if (inviteTimeout <= 0f && UnconnectedGameInviteTimeoutListener != null)
				UnconnectedGameInviteTimeoutListener();
		}
	}
	
	private void ProcessDataMessage(ref NetIncomingMessage inc_Msg)
	{
		byte messageType = inc_Msg.ReadByte();

		if (messageType == CustomPacket.ReceiveTransformState)
		{
			ProcessTransformState(ref inc_Msg);
		}
		else if (messageType == CustomPacket.NetCall)
		{
			ProcessNetCall(ref inc_Msg);
		}
		else if (messageType == CustomPacket.NetInstantiate)
		{
			ProcessNetInstantiation(ref inc_Msg);
		}
		else if (messageType == CustomPacket.NetDestroy)
		{
			ProcessNetDestroy(ref inc_Msg);
		}
		else if (messageType == CustomPacket.CustomMessage)
		{
			ProcessCustomMessage(ref inc_Msg);
		}
		else if (messageType == CustomPacket.ReceivePlayerID)
		{
			ProcessReceivePlayerID(ref inc_Msg);
		}
		else if (messageType == CustomPacket.ReceiveIPEndPoints)
		{
			ProcessReceivedIPEndPoints(ref inc_Msg);
		}
		else
		{
			// Invite bytes arriving over a connection also land here, since only the unconnected
			// path handles them.
			UnityEngine.Debug.Log("FathomPeer: unknown message type " + messageType);
		}
	}	
	private void ProcessUnconnectedDataMessage(ref NetIncomingMessage inc_Msg)
	{
		byte messageType = inc_Msg.ReadByte();

		if (messageType == CustomPacket.GameInvite)
		{
			string inviter = inc_Msg.ReadString();
			if (UnconnectedGameInviteListener != null)
				UnconnectedGameInviteListener(inviter, inc_Msg.SenderEndPoint);
		}
		else if (messageType == CustomPacket.GameInviteAcceptance)
		{
			inviteTimeout = 0f;
			if (UnconnectedGameInviteAcceptedListener != null)
				UnconnectedGameInviteAcceptedListener(inc_Msg.SenderEndPoint);
		}
		else if (messageType == CustomPacket.GameInviteRejection)
		{
			inviteTimeout = 0f;
			if (UnconnectedGameInviteRejectionListener != null)
				UnconnectedGameInviteRejectionListener(inc_Msg.SenderEndPoint);
		}
		else if (messageType == CustomPacket.GameInviteCancellation)
		{
			if (UnconnectedGameInviteCancellationListener != null)
				UnconnectedGameInviteCancellationListener(inc_Msg.SenderEndPoint);
		}
		else if (messageType == CustomPacket.CustomMessage)
		{
			ProcessCustomMessage(ref inc_Msg);
		}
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
			IPEndPoints.Add(newRecipient);
		}
	}
	private void ProcessGameState(ref NetIncomingMessage inc_Msg)
	{
		
		UnityEngine.Debug.LogError("ProcesstGameState needs to be figured out");


	}	
	private void ProcessTransformState(ref NetIncomingMessage inc_Msg)
	{
		int observerID = inc_Msg.ReadInt32();
		Vector3 position = new Vector3(inc_Msg.ReadFloat(), inc_Msg.ReadFloat(), inc_Msg.ReadFloat());
		Quaternion rotation = new Quaternion(inc_Msg.ReadFloat(), inc_Msg.ReadFloat(), inc_Msg.ReadFloat(), inc_Msg.ReadFloat());
		// Only x and z of the direction travel; y comes back as 0, matching SendTransformState.
		Vector3 moveDir = new Vector3(inc_Msg.ReadFloat(), 0f, inc_Msg.ReadFloat());
		// This is the sender's Time.time, read from its clock, not ours.
		recRemoteTime = inc_Msg.ReadFloat();

		// A state for an observer not registered here is dropped.
		if (observers.ContainsKey(observerID))
			observers[observerID].ReceiveTransformState(position, rotation, moveDir, recRemoteTime);
	}
	
		private void ProcessGetBuffered(ref NetIncomingMessage inc_Msg)
	{
		
		NetOutgoingMessage newMessage = peer.CreateMessage();
		
	}
	
	private void ProcessNetDestroy(ref NetIncomingMessage inc_Msg)
	{
		int observerID = inc_Msg.ReadInt32();
		NetObserver observer;
		if (observers.TryGetValue(observerID, out observer))
		{
			// Removed before Destroy, so any later message for this id is dropped.
			observers.Remove(observerID);
			Destroy(observer.gameObject);
		}
	}	
	
	
	public void AddObserver(NetObserver addThis)
	{
		if (observers == null)
			observers = new Dictionary<int, NetObserver>();

		//Observers are numbered in the order they are added, on every peer alike.
		addThis.observerID = MyObserverCount;
		observers[MyObserverCount] = addThis;
		MyObserverCount += 1;
	}
	
	public static void RemoveObserver(NetObserver removeThis)
	{
		// The count drops only when an entry was actually removed, so removing the same observer
		// twice lowers it once.
		if (observers != null && observers.Remove(removeThis.observerID))
			MyObserverCount -= 1;
	}

	
	public void SendNetCall(int netID, string method, params object[] parameters)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.NetCall);
		msg.Write(netID);
		msg.Write(method);
		WriteParameters(msg, parameters);
		// ReliableOrdered on channel 0, like instantiation and destroy, so a call arrives after an
		// instantiation sent earlier on the same connection.
		peer.SendMessage(msg, peer.Connections, NetDeliveryMethod.ReliableOrdered, 0);
	}
	
	private void ProcessNetCall(ref NetIncomingMessage inc_Msg)
	{
		int netID = inc_Msg.ReadInt32();
		string method = inc_Msg.ReadString();
		object[] parameters = ReadParameters(inc_Msg);

		NetObserver observer;
		// Calls for an unknown observer id are dropped.
		if (!observers.TryGetValue(netID, out observer))
			return;

		//Only the methods marked [NetCall] on the observed object's scripts may be called by other peers.
		foreach (MonoBehaviour script in observer.GetComponents<MonoBehaviour>())
		{
			// GetMethod by name finds only public methods and throws AmbiguousMatchException when
			// a script has overloads of that name. Every script with a marked match runs it, not
			// just the first.
			System.Reflection.MethodInfo netCall = script.GetType().GetMethod(method);
			if (netCall != null && netCall.IsDefined(typeof(NetCallAttribute), true))
				netCall.Invoke(script, parameters);
		}
	}
	
	private void ProcessNetInstantiation(ref NetIncomingMessage inc_Msg)
	{
		ObjectToInstantiateUnion objectToInstantiate = new ObjectToInstantiateUnion();
		objectToInstantiate.ObjectName = inc_Msg.ReadString();
		int observerID = inc_Msg.ReadInt32();

		//All networked objects are kept in Resources/NetworkStuff.
		GameObject created = (GameObject)Instantiate(Resources.Load("NetworkStuff/" + objectToInstantiate.ObjectName));
		NetObserver observer = created.GetComponent<NetObserver>();
		observer.observerID = observerID;
		// Keeps the sender's id so both peers address this object by the same number. It replaces
		// any local observer with that id.
		observers[observerID] = observer;
	}	private static void SendNetInstantiation(string objectToInsantiate, int observerID)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.NetInstantiate);
		msg.Write(objectToInsantiate);
		msg.Write(observerID);
		peer.SendMessage(msg, peer.Connections, NetDeliveryMethod.ReliableOrdered, 0);
	}
	
	
	public void SendNetDestroy(int observerID)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.NetDestroy);
		msg.Write(observerID);
		peer.SendMessage(msg, peer.Connections, NetDeliveryMethod.ReliableOrdered, 0);
	}	
	
	public void ProcessReceivePlayerID(ref NetIncomingMessage inc_Msg)
	{
		// Changes only when the host sends an id; until then it keeps its last value, 0 at first.
		playerID = inc_Msg.ReadInt32();
	}
	
	//A custom packet travels by name, with its parameters.
	private static NetOutgoingMessage CustomPacketMessage(CustomPacket type, object[] parameters)
	{
		NetOutgoingMessage msg = peer.CreateMessage();
		msg.Write(CustomPacket.CustomMessage);
		msg.Write(type.ToString());
		WriteParameters(msg, parameters);
		return msg;
	}

	private void ProcessCustomMessage(ref NetIncomingMessage inc_Msg)
	{
		// Building the CustomPacket defines a name not seen before, so every received name gets a
		// local value too.
		CustomPacket packet = new CustomPacket(inc_Msg.ReadString());
		object[] parameters = ReadParameters(inc_Msg);
		if (_cmp != null)
			_cmp.ProcessCustomMessage(packet.ToString(), parameters);
	}

	//Parameters go as a count, then each one's type letter and value: i int, b bool, s string, z byte, f float,
	//v Vector3.
	private static void WriteParameters(NetOutgoingMessage msg, object[] parameters)
	{
		// The count is one byte, so 256 parameters would go out as a count of 0.
		msg.Write((byte)parameters.Length);
		foreach (object param in parameters)
		{
			if (param is int) { msg.Write("i"); msg.Write((int)param); }
			else if (param is bool) { msg.Write("b"); msg.Write((bool)param); }
			else if (param is string) { msg.Write("s"); msg.Write((string)param); }
			else if (param is byte) { msg.Write("z"); msg.Write((byte)param); }
			else if (param is float) { msg.Write("f"); msg.Write((float)param); }
			else if (param is Vector3) { Vector3 v = (Vector3)param; msg.Write("v"); msg.Write(v.x); msg.Write(v.y); msg.Write(v.z); }
			else { msg.Write("?"); UnityEngine.Debug.Log("FathomPeer: unsupported parameter " + param); }
		}
	}

	private static object[] ReadParameters(NetIncomingMessage msg)
	{
		object[] parameters = new object[msg.ReadByte()];
		for (int i = 0; i < parameters.Length; i++)
		{
			// Must mirror WriteParameters letter for letter; an unlisted letter leaves the slot
			// null and reads no value.
			switch (msg.ReadString())
			{
			case "i": parameters[i] = msg.ReadInt32(); break;
			case "b": parameters[i] = msg.ReadBoolean(); break;
			case "s": parameters[i] = msg.ReadString(); break;
			case "z": parameters[i] = msg.ReadByte(); break;
			case "f": parameters[i] = msg.ReadFloat(); break;
			case "v": parameters[i] = new Vector3(msg.ReadFloat(), msg.ReadFloat(), msg.ReadFloat()); break;
			}
		}
		return parameters;
	}

	void OnDestroy()
	{
		// Shuts down only this component's peer. The static peer is cleared only if it is this
		// one, so another FathomPeer keeps working.
		if (localPeer != null)
			localPeer.Shutdown("destroyed");
		if (peer == localPeer)
			peer = null;
		if (instance == this)
			instance = null;
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			// Lost-focus listeners run before the peer stops, while its connections are still
			// open.
			if (PeerLostFocusListener != null)
				PeerLostFocusListener();
			// The peer stays stopped on resume; nothing here restarts it.
			if (!PersistWhenFocusLost)
				StopPeer("focus lost");
		}
		else if (PeerGainedFocusListener != null)
		{
			PeerGainedFocusListener();
		}
	}
}
