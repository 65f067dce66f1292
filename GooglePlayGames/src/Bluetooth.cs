using UnityEngine;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using Fathom.Network;

public partial class Bluetooth : MonoBehaviour, iPeer
{
	public static event Action onBluetoothListeningStartedEvent;
	public static event Action onBluetoothListeningCanceledEvent;
	public static event Action onBluetoothAdapterEnabledEvent;
	public static event Action onBluetoothAdapterEnableFailedEvent;
	public static event Action onBluetoothAdapterDisabledEvent;
	public static event Action<string> onBluetoothConnectedToServerEvent;
	public static event Action<string> onBluetoothConnectToServerFailedEvent;
	public static event Action<string> onBluetoothDisconnectedFromServerEvent;
	public static event Action<string> onBluetoothClientConnectedEvent;
	public static event Action<string> onBluetoothClientDisconnectedEvent;
	public static event Action<string> onBluetoothDevicePickedEvent;
	public static event Action onBluetoothDiscoveryStartedEvent;
	public static event Action onBluetoothDiscoveryFinishedEvent;
	public static event Action<string> onBluetoothDiscoveryDeviceFoundEvent;
	public static Action<string> PlayerDisconnectedListener;
	public static System.Action<string> PlayerConnectedListener = null;
	
	public static Action<string, string> InviteListener;
	public static Action<string> InviteAcceptedListener;
	public static Action<string> InviteRejectionListener;

	public static Action PeerDiscoveryTimeoutListener;
	public static Action PeerLostFocusListener;
	public static Action PeerPickerDismissedListener;

	
	public static string gameID;
	public static iCustomMessageProcessor customMessageProcessor;
	public static PeerType peerType;
	public static bool MessageQueueRunning;
	
	
	
	
	
	//used internally
	private static ByteConverter bConverter;
	private static System.Text.Encoding encoding;
	private static bool UsingPeerPicker;
	private static string peerID;
	public bool idAssigned;
	public static bool PersistWhenFocusLost;
	private static int connectionsCount;
	
	
	
	//used for timing purposes
	private float recRemoteTime;
	private float approxRemoteTime;
	private float pingTime;
	private float[] pings;
	private int pingCount;
	
	//singleton pattern
	private static Bluetooth	_instance;

	/// <summary>
	/// The Bluetooth peer of the scene, found the first time it is asked for.
	/// </summary>
	public static Bluetooth instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(Bluetooth)) as Bluetooth;
			return _instance;
		}
	}
	
	private BluetoothMessage inc_Msg;
	private List<BluetoothMessage> queuePausedMessageBuffer;
	
	private static Dictionary<int, NetObserver> observers;
	public static int MyObserverCount;
	public static int playerID;
	
#region DLLImports
	
	[DllImport ("__Internal")]
	private static extern void _StartBTWithPeerPicker(string gameSessionID);
	
	[DllImport ("__Internal")]
	private static extern void _StopBT();
	
	[DllImport ("__Internal")]
	private static extern void _SendBTDataReliable(byte[] data, int dataLength);
	
	[DllImport ("__Internal")]
	private static extern void _SendBTDataUnreliable(byte[] data, int dataLength);
	
	[DllImport ("__Internal")]
	private static extern void _SendTransformState(byte[] data, int dataLength);
	
	[DllImport ("__Internal")]
	private static extern string _GetPeerID();
	
	[DllImport ("__Internal")]
	private static extern int _GetMessage(out IntPtr memPtr);
	
#endregion	
	
	private void Start ()
	{
		inc_Msg = new BluetoothMessage ();	
		queuePausedMessageBuffer = new List<BluetoothMessage>();
		encoding = System.Text.Encoding.GetEncoding (0);
		
		observers = new Dictionary<int, NetObserver> ();
		
		pingCount = 5;
		
		pings = new float[pingCount];
		
	}
	
	private void Update ()
	{
#if UNITY_IPHONE && !UNITY_EDITOR
		// The iOS plugin keeps what arrived until it is asked for, one message at a time.
		IntPtr memPtr;
		int length;
		while ((length = _GetMessage(out memPtr)) > 0)
		{
			byte[] data = new byte[length];
			Marshal.Copy(memPtr, data, 0, length);
			ReceiveMessage(new BluetoothMessage(data));
		}
#endif

		// Messages held while the queue was stopped are handled once it runs again.
		if (MessageQueueRunning && queuePausedMessageBuffer != null && queuePausedMessageBuffer.Count > 0)
		{
			foreach (BluetoothMessage held in queuePausedMessageBuffer.ToArray())
			{
				inc_Msg = held;
				ProcessDataMessage(ref inc_Msg);
			}
			queuePausedMessageBuffer.Clear();
		}
	}
	
	public static void StartBTPeerWithPicker(string  gameSessionID, bool persistWhenFocusLost = false)
	{
		
		Debug.Log ("StartBTPeerWithPicker called");
		gameID = gameSessionID;
		UsingPeerPicker = true;
		MessageQueueRunning = true;
		
#if UNITY_ANDROID
		StartBTPeerWithPickerAndroid(true, persistWhenFocusLost);
#endif
		
#if UNITY_EDITOR
		Debug.Log ("In Editor");
#endif
		
	}
	
	public static void StartBTPeerWithPickerAndroid( bool isServer, bool persistWhenFocusLost = false) {
		
		BluetoothAndroid.StartBluetoothListening(isServer, persistWhenFocusLost);
		PersistWhenFocusLost = persistWhenFocusLost;
	}	
	
	public static void StopBTPeer()
	{
		if(peerType == PeerType.Server) {
			FathomPeer.PeerLostFocusListener -= instance.DisconnectFromPeers;
			BluetoothAndroid.StopBluetoothListening();
			MessageQueueRunning = false;
			
			
		} else if(peerType == PeerType.Client) {
			instance.DisconnectFromPeers();
		}
	}
	
	public void PlayerDismissedPeerPicker()
	{
		Debug.Log ("PlayerDismissedPeerPicker called");
	}	
	
	public void ConnectionAttempt(string concatenatedPeerInfo)
	{
		Debug.Log ("ConnectionAttempt called with " + concatenatedPeerInfo);
		
		
		
		string delimiter = "\n";
		char[] charDelimiter = delimiter.ToCharArray ();
		
		string[] tokens = concatenatedPeerInfo.Split (charDelimiter);
		
		bool accepted = false;
		
		for (int i = 0; i < tokens.Length; i++)
		{
			Debug.Log("token: " + tokens[i]);
			if (tokens[i] == gameID)
			{
				Debug.Log ("matched");
				accepted = true;
			}
		}
		
		if (accepted)
		{
			Debug.Log("accepted, not handling acceptance yet so just calling StopBTconnect");
#if UNITY_IPHONE && !UNITY_EDITOR
			_StopBT();
#endif
			StopBTPeer();
		}
		else
		{
			Debug.Log("rejected, todo");
		}
		
		
		
	}
	
	public void SetPeerID(string peerID)
	{
		Bluetooth.peerID = peerID;
	}
	
	public void BTPeerConnected(string peerID)
	{
		if (UsingPeerPicker)
		{
			Debug.Log("Peer connected from plugin: " + peerID);
			
			FathomPeer.PeerLostFocusListener += DisconnectFromPeers;
			
			connectionsCount = 3;
			
			if (peerType == PeerType.None)
			peerType = PeerType.Client;
			
			if(peerType == PeerType.Server) {
				AssignPlayerID(peerID);
			}
			
#if UNITY_IPHONE
			_StopBT();
#endif
		}
		
		
		if(PlayerConnectedListener != null) {
			PlayerConnectedListener(peerID);
		}
	}
	
	public void BTPeerDisconnected(string peerID)
	{
		Debug.Log("Peer disconnected from plugin: " + peerID);
		
		if(peerID == playerID.ToString()) {
			peerType = PeerType.None;
		}
		
		if(PlayerDisconnectedListener != null)
			PlayerDisconnectedListener(peerID);
	}
	
	
	
	public void BTPeerUnavailable(string peerID)
	{
		Debug.Log("BTPeerUnavailable");
	}
	
	public static void SendCustomPacket(CustomPacket type, bool buffered, NetDeliveryMethod sendMethod, params object[] parameters)
	{
		SendMessage(CustomPacketMessage(type, buffered, parameters), BTSendType.Reliable);
	}
	
	/// <summary>
	/// A custom packet as it travels, written as FathomPeer writes one: the custom message kind,
	/// its name, then whether it is buffered, this peer's id and the parameters.
	/// </summary>
	public static BluetoothMessage CustomPacketMessage(CustomPacket type, bool buffered, object[] parameters)
	{
		BluetoothMessage msg = new BluetoothMessage();
		msg.Write (CustomPacket.CustomMessage);
		msg.Write (type.ToString());
		msg.Write(buffered);
		msg.Write(peerID);
		msg.Write (Convert.ToByte(parameters.Length));
		
		foreach (object param in parameters) {
			if(param.GetType () == typeof(int)) {
				msg.Write ("i");
				msg.Write ((int)param);	
			} else if (param.GetType () == typeof(bool)) {
				msg.Write("b");
				msg.Write(Convert.ToBoolean(param));
			} else if (param.GetType () == typeof(string)) {
				msg.Write ("s");
				msg.Write ((string)param);	
			} else if (param.GetType () == typeof(byte)) {
				msg.Write ("z");
				msg.Write (Convert.ToByte(param));	
			} else if (param.GetType () == typeof(float)) {
				msg.Write ("f");
				msg.Write ((float)param);	
			} else if (param.GetType () == typeof(UnityEngine.Vector3)) {
				msg.Write ("v");
				Vector3 tempVector = (Vector3)param;
				msg.Write (tempVector[0]);
				msg.Write (tempVector[1]);
				msg.Write (tempVector[2]);
			} else {	
				Debug.Log ("Unsupported parameter");
			}
			
		}
		
		return msg;
	}	
	
	public static void SendMessage(BluetoothMessage msg, BTSendType sendType)
	{
		SendBTData(msg.Data, sendType);
	}
	
	public static void SendBTData(byte[] data, BTSendType sendType)
	{
		if (data.Length > 0)
		{
			//send it out to all
			
#if UNITY_IPHONE && !UNITY_EDITOR
			
			if ( sendType == BTSendType.Reliable)
			{	
			_SendBTDataReliable(data, data.Length);
			}
			else
			{
			_SendBTDataUnreliable(data, data.Length);
			}
			
#endif
			
#if UNITY_ANDROID && !UNITY_EDITOR
			if ( sendType == BTSendType.Reliable)
			{
				SendBTDataReliable(data);
			}
			else
			{
				SendBTDataUnreliable(data);
			}
#endif
		}
		else
		{
			Debug.Log("Writing empty bytes");
		}
	}
	
	private static void SendBTDataReliable(byte[] data)
	{
		try 
		{
			BluetoothAndroid.SendBluetoothDataReliable(data);
		}
		catch (Exception e) 
		{
			UnityEngine.Debug.LogError(e.ToString());
		}
	}
	
	private static void SendBTDataUnreliable(byte[] data)
	{
		try 
		{
			BluetoothAndroid.SendBluetoothDataUnreliable(data);
		}
		catch (Exception e) 
		{
			UnityEngine.Debug.LogError(e.ToString());
		}
	}
	
	public void ReceiveData(string dataString)
	{
		// The Android plugin hands over what arrived as text, messages split by its delimiter.
		string[] messages = dataString.Split(new string[] { BluetoothAndroid.Delimiter }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string message in messages)
		{
			ReceiveMessage(new BluetoothMessage(encoding.GetBytes(message)));
		}
	}
	
	/// <summary>
	/// A message from the peer is handled now, or held while the message queue is stopped.
	/// </summary>
	private void ReceiveMessage(BluetoothMessage msg)
	{
		if (MessageQueueRunning)
		{
			inc_Msg = msg;
			ProcessDataMessage(ref inc_Msg);
		}
		else
		{
			queuePausedMessageBuffer.Add(msg);
		}
	}
	
	public void DisconnectFromPeers()
	{
		FathomPeer.PeerLostFocusListener -= DisconnectFromPeers;

#if UNITY_IPHONE && !UNITY_EDITOR
		_StopBT();
#endif
#if UNITY_ANDROID && !UNITY_EDITOR
		BluetoothAndroid.StopBluetoothListening();
#endif

		MessageQueueRunning = false;
		peerType = PeerType.None;
		connectionsCount = 0;

		if (PlayerDisconnectedListener != null)
			PlayerDisconnectedListener(peerID);
	}
	
	public void SendTransformState(int observerID, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, UnityEngine.Vector3 moveDir)
	{
		// total byte size is 40
		BluetoothMessage msg = new BluetoothMessage ();
		msg.Write ((byte)CustomPacket.ReceiveTransformState);
		msg.Write (observerID);
		msg.Write (position [0]);
		msg.Write (position [1]);
		msg.Write (position [2]);
		msg.Write (rotation [0]);
		msg.Write (rotation [1]);
		msg.Write (rotation [2]);
		msg.Write (rotation [3]);
		msg.Write (moveDir [0]);
		msg.Write (moveDir [1]);
		msg.Write (moveDir [2]);
		msg.Write (Time.time);
		
		SendBTData (msg.Data, BTSendType.Unreliable);
	}	
	
	private void ProcessTransformState(ref BluetoothMessage inc_Msg)
	{
		try
		{
			Debug.Log ("in process transform state");
			int observerID = inc_Msg.ReadInt ();
			Vector3 position = new Vector3 (inc_Msg.ReadFloat (), inc_Msg.ReadFloat (), inc_Msg.ReadFloat ());
			Quaternion rotation = new Quaternion (inc_Msg.ReadFloat (), inc_Msg.ReadFloat (), inc_Msg.ReadFloat (), inc_Msg.ReadFloat ());
			Vector3 direction = new Vector3 (inc_Msg.ReadFloat (), inc_Msg.ReadFloat (), inc_Msg.ReadFloat ());
			float remoteTime = inc_Msg.ReadFloat ();
			Debug.Log ("observer ID: " + observerID + ", position: " + position + ", rotation: " + rotation + " dir: " + direction + " remote time: " + remoteTime);
			foreach (KeyValuePair<int, NetObserver> obs in observers) {
				Debug.Log ("observer ID in observers: " + obs.Key.ToString () + " looking for: " + observerID.ToString ());
			}
			if (observers.ContainsKey(observerID)) {			
				observers [observerID].ReceiveTransformState (position, rotation, direction, remoteTime);
			}
		}
		catch (Exception e)
		{
			
		}
	}

	private void AssignPlayerID(string peerID)
	{
		//create a message with unique ID referring to that connection)
		Debug.Log ("assigning player ID " + peerID);
		BluetoothMessage msg = new BluetoothMessage ();
		msg.Write ((byte)CustomPacket.ReceivePlayerID);
		msg.Write (peerID);
		SendBTData (msg.Data, BTSendType.Reliable);
	}
	
	public void SendNetDestroy(int observerID)
	{
		Debug.Log ("sending net destroy with my observer ID: " + FathomPeer.MyObserverCount.ToString ());
		BluetoothMessage msg = new BluetoothMessage ();
		msg.Write ((byte)CustomPacket.NetDestroy);
		msg.Write (observerID);
		SendBTData (msg.Data, BTSendType.Reliable);
	}	
	
	protected void ProcessDataMessage(ref BluetoothMessage inc_Msg)
	{
		byte messageType = inc_Msg.ReadByte();
		
		if (messageType == (byte)CustomPacket.TestPacket)
		{
			ProcessTestMessage(ref inc_Msg);
		}
		else if (messageType == (byte)CustomPacket.ReceiveTransformState)
		{
			ProcessTransformState (ref inc_Msg);
		}
		else if (messageType == (byte)CustomPacket.NetCall)
		{
			ProcessNetCall(ref inc_Msg);
		}
		else if (messageType == (byte)CustomPacket.NetInstantiate)
		{
			ProcessNetInstantiation(ref inc_Msg);
		}
		else if (messageType == (byte)CustomPacket.NetDestroy)
		{
			Debug.Log ("got net destroy with observer ID: " + inc_Msg.ReadInt ().ToString ());
		}
		else if (messageType == (byte)CustomPacket.CustomMessage)
		{
			DataUnion customPacket = new DataUnion(inc_Msg.ReadString ());
			customPacket.customPacket.ProcessCustomMessage (ref inc_Msg);
		}
		else if (messageType == (byte)CustomPacket.ReceivePlayerID)
		{
			ProcessReceivePlayerID(ref inc_Msg);
		}
	}	
	
	public void ProcessTestMessage(ref BluetoothMessage inc_Msg)
	{
		string testString = inc_Msg.ReadString ();
		float testFloat = inc_Msg.ReadFloat ();
		int testInt = inc_Msg.ReadInt ();
		
		Debug.Log ("process test message: " + testInt);
	}
	
	//net observer stuff
	public void AddObserver(NetObserver addThis)
	{
		Debug.Log ("observer count , my observer ID: " + observers.Count + ", " + FathomPeer.MyObserverCount);
		observers [FathomPeer.MyObserverCount] = addThis;
		
		///I don't know why but this line has to be here otherwise observers are undid after StartPeer is called
		///Perhaps Scene objects are reloaded?
		/// This is annoying because if we call add instance AGAIN it counts observer count = 1 (has to be > 0) and changes the observer IDs
		observers [FathomPeer.MyObserverCount] = addThis;
		//typically you need to instance the observer right away because NetUpdate might be called before there's time to inc MyObserverCount on the next frame
		FathomPeer.MyObserverCount += 1;
		
	}
	
	public static void RemoveObserver(NetObserver removeThis)
	{
		int oldCount = observers.Count;
		if (observers.ContainsKey(removeThis.observerID)) {
			observers.Remove(removeThis.observerID);
		}
		Debug.Log ("Remove observer, old count: " + oldCount + ", new count: " + observers.Count);
		
		FathomPeer.MyObserverCount -= 1;
	}
	
	public void SendNetCall(int netID, string method, params object[] parameters)
	{
		Debug.Log("sending netcall, parameters count: " + parameters.Length);
		BluetoothMessage msg = new BluetoothMessage();
		msg.Write (Convert.ToByte (CustomPacket.NetCall));
		msg.Write (netID);
		msg.Write (method);
		msg.Write (Convert.ToByte(parameters.Length));
		foreach (object param in parameters) {
			if(param.GetType () == typeof(int)) {
				msg.Write ("i");
				msg.Write ((int)param);	
			} else if (param.GetType () == typeof(bool)) {
				msg.Write("b");
				msg.Write(Convert.ToBoolean(param));
			} else if (param.GetType () == typeof(string)) {
				msg.Write ("s");
				msg.Write ((string)param);	
			} else if (param.GetType () == typeof(byte)) {
				msg.Write ("z");
				msg.Write (Convert.ToByte(param));	
			} else if (param.GetType () == typeof(float)) {
				msg.Write ("f");
				msg.Write ((float)param);	
			} else if (param.GetType () == typeof(UnityEngine.Vector3)) {
				msg.Write ("v");
				Vector3 tempVector = (Vector3)param;
				msg.Write (tempVector[0]);
				msg.Write (tempVector[1]);
				msg.Write (tempVector[2]);
			} else {	
				Debug.Log ("Unsupported parameter");
			}
			
		}
		SendBTData (msg.Data, BTSendType.Reliable);
	}
	
	/// <summary>
	/// Parameters as SendNetCall and SendCustomPacket write them: a count, then each one's type
	/// letter and value.
	/// </summary>
	public static object[] ReadParameters(ref BluetoothMessage inc_Msg)
	{
		byte numParams = inc_Msg.ReadByte();
		object[] parameterList = new object[numParams];
		
		for (int i = 0; i < numParams; i++) {
			string paramType = inc_Msg.ReadString();
			switch (paramType) {
				case ("i"):
				{
					int param = inc_Msg.ReadInt ();
					parameterList[i] = param;
					break;
				}
				case ("b"):
				{
					bool param = inc_Msg.ReadBool ();
					parameterList[i] = param;
					break;
				}
				case ("s"):
				{
					string param = inc_Msg.ReadString();
					parameterList[i] = param;
					break;
				}
				case ("z"):
				{
					byte param = inc_Msg.ReadByte();
					parameterList[i] = param;
					break;
				}
				case ("f"):
				{
					float param = inc_Msg.ReadFloat();
					parameterList[i] = param;
					break;
				}
				case ("v"):
				{
					float param0 = inc_Msg.ReadFloat();
					float param1 = inc_Msg.ReadFloat();
					float param2 = inc_Msg.ReadFloat();
					Vector3 finalParam = new Vector3(param0, param1, param2);
					parameterList[i] = finalParam;
					break;
				}
				default:
				{
					Debug.Log("failure determining parameter type: " + paramType);
					break;
				}
			}
		}
		return parameterList;
	}
	
	private void ProcessNetCall(ref BluetoothMessage inc_Msg)
	{
		int netID = inc_Msg.ReadInt();
		string method = inc_Msg.ReadString();
		object[] parameterList = ReadParameters(ref inc_Msg);
		Type sampleClass = null;
		sampleClass = typeof(NetObserver);
		
		
		Debug.Log ("ProcessNetCall: " + netID + "/" + method);
		if (observers.ContainsKey (netID)) {
			Debug.Log ("calling with params count: " + parameterList.Length);
			sampleClass.InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly, null, observers[netID], parameterList);
		}
		
	}
	
	private void ProcessNetInstantiation(ref BluetoothMessage inc_Msg)
	{
		ObjectToInstantiateUnion objectToInstantiate = new ObjectToInstantiateUnion();
		objectToInstantiate.ObjectName = inc_Msg.ReadString();
		int observerID = inc_Msg.ReadInt ();
		
		//instantiate the object; all object for now have to be stored in the resources/networkstuff directory
		//the path could automatically be set by dropping an object into the edit menu
		GameObject networkKeeper = GameObject.FindGameObjectWithTag("NetworkKeeper");
		BluetoothCustomMessageProcessorOverride cmp = customMessageProcessor as BluetoothCustomMessageProcessorOverride;
		if (networkKeeper != null && cmp != null) {
			
			NetObserver nobs = cmp.LockedCharacterScreen.GetComponent<NetObserver>();
			if(NetObserver.playerProfile.characterUnlockList[NetObserver.playerProfile.lockedAvatarSelected] == '0') {
				nobs.NetInstantiate(objectToInstantiate.ObjectName, observerID);
			}
			else {
				LockedCharacterSelect preSetComponent = nobs.NetInstantiate(objectToInstantiate.ObjectName, observerID).gameObject.GetComponent<LockedCharacterSelect>();
				preSetComponent.EnableCharacter();
			}
			
			
		}
	}	

	private static void SendNetInstantiation(string objectToInsantiate, int observerID)
	{
		BluetoothMessage msg = new BluetoothMessage();
		msg.Write ((byte)CustomPacket.NetInstantiate);
		msg.Write (objectToInsantiate);
		msg.Write (observerID);
		SendBTData (msg.Data, BTSendType.Reliable);
	}

	
	public void ProcessReceivePlayerID(ref BluetoothMessage inc_Msg)
	{
		string receivedPeerID = inc_Msg.ReadString();
		if (receivedPeerID == peerID) {
			playerID = Convert.ToInt32 (receivedPeerID);
		}
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused == false)
		{
			queuePausedMessageBuffer.Clear();
		}
	}
	
	void OnEnable() {
		FathomPeer.UnconnectedGameInviteListener += ReceiveGameInvite;
		FathomPeer.UnconnectedGameInviteAcceptedListener += ReceiveGameInviteAcceptance;
		FathomPeer.UnconnectedGameInviteRejectionListener += ReceiveGameInviteRejection;
	}

	void OnDisable() {
		FathomPeer.UnconnectedGameInviteListener -= ReceiveGameInvite;
		FathomPeer.UnconnectedGameInviteAcceptedListener -= ReceiveGameInviteAcceptance;
		FathomPeer.UnconnectedGameInviteRejectionListener -= ReceiveGameInviteRejection;
	}

	/// <summary>
	/// Invites and their answers that reach the Wi-Fi peer go on to this peer's listeners, the
	/// sender named by its address.
	/// </summary>
	private void ReceiveGameInvite(string message, System.Net.IPEndPoint sender)
	{
		if (InviteListener != null)
			InviteListener(message, sender.ToString());
	}

	private void ReceiveGameInviteAcceptance(System.Net.IPEndPoint sender)
	{
		if (InviteAcceptedListener != null)
			InviteAcceptedListener(sender.ToString());
	}

	private void ReceiveGameInviteRejection(System.Net.IPEndPoint sender)
	{
		if (InviteRejectionListener != null)
			InviteRejectionListener(sender.ToString());
	}
}


public class BluetoothAndroid {
	internal  const string Delimiter = "~~~#$%~~~";
	
#region similar_to_native_apis
	
	private const string PluginClassName = "com.fathom.unity.bluetoothmanager.BluetoothManager";
	
	

	
#if UNITY_ANDROID && !UNITY_EDITOR
	private static AndroidJavaObject plugin;
#endif

	static BluetoothAndroid() {
#if UNITY_ANDROID && !UNITY_EDITOR
		using (AndroidJavaClass pluginClass = new AndroidJavaClass(PluginClassName)) {
			plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
		}
#endif
	}
	
	
	private static void CheckIsBluetoothEnabled() {
#if UNITY_ANDROID && !UNITY_EDITOR
		if (!plugin.Call<bool>("isBluetoothEnabled"))
			throw new BluetoothNotEnabledException();
#endif
	}
	
#endregion

	// There is no Bluetooth adapter in this build: listening never hears a peer, and data sent
	// reaches nobody.

	public static void StartBluetoothListening(bool isServer, bool persistWhenFocusLost) {
#if UNITY_ANDROID && !UNITY_EDITOR
		CheckIsBluetoothEnabled();
		plugin.Call("startListening", isServer, persistWhenFocusLost);
#endif
	}

	public static void StopBluetoothListening() {
#if UNITY_ANDROID && !UNITY_EDITOR
		plugin.Call("stopListening");
#endif
	}

	public static void SendBluetoothDataReliable(byte[] data) {
#if UNITY_ANDROID && !UNITY_EDITOR
		CheckIsBluetoothEnabled();
		plugin.Call("sendDataReliable", data);
#endif
	}

	public static void SendBluetoothDataUnreliable(byte[] data) {
#if UNITY_ANDROID && !UNITY_EDITOR
		CheckIsBluetoothEnabled();
		plugin.Call("sendDataUnreliable", data);
#endif
	}

}

public class BluetoothNotEnabledException : Exception {
}
