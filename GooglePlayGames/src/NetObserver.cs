using UnityEngine;

/// <summary>
/// The networked twin of an object: the peers' messages about that object reach it through here.
/// </summary>
public class NetObserver : BaseMonoBehaviour
{
	private const string NETWORK_OBJECTS_PATH = "NetworkStuff/";

	public int observerID;

	/// <summary>
	/// The local player's profile.
	/// </summary>
	public static PlayerInfo playerProfile
	{
		get { return PlayerInfo.Instance; }
	}

	/// <summary>
	/// Puts the object where the remote peer last had it.
	/// </summary>
	public void ReceiveTransformState(Vector3 position, Quaternion rotation, Vector3 moveDir, float remoteTime)
	{
		transform.position = position;
		transform.rotation = rotation;
	}

	/// <summary>
	/// Makes the networked object a peer asked for, from its prefab under Resources/NetworkStuff,
	/// and gives its observer the peer's ID.
	/// </summary>
	public NetObserver NetInstantiate(string objectName, int observerID)
	{
		GameObject instance = (GameObject)Instantiate(Resources.Load(NETWORK_OBJECTS_PATH + objectName));
		NetObserver observer = instance.GetComponent<NetObserver>();
		observer.observerID = observerID;
		return observer;
	}
}
