using UnityEngine;

public abstract class BaseMonoBehaviour : MonoBehaviour
{
	/// <summary>
	/// The kind of screen a pop-up opens as.
	/// </summary>
	public enum ScreenType
	{
		Popup
	}

	[HideInInspector]
	public bool destroyed;

	protected Transform _transform;
	protected GameObject _gameObject;
	protected Renderer _renderer;
	protected Collider _collider;
	protected Rigidbody _rigidbody;

	/// <summary>
	/// The transform this script moves, turns and scales: the one of the object it is on. A
	/// property, so scripts that hide Awake still have it.
	/// </summary>
	protected Transform parentTransform
	{
		get { return transform; }
	}

	/// <summary>
	/// The legacy Animation of the model: on this object or below it.
	/// </summary>
	protected Animation modelAnim
	{
		get { return GetComponentInChildren<Animation>(); }
	}

	/// <summary>
	/// Runs the named method with the arguments on every script of this object that has it, as
	/// each peer does on receiving the call. With othersOnly set, the call is meant only for the
	/// other peers, so nothing runs here.
	/// </summary>
	protected void SendRPC(string method, bool othersOnly, params object[] args)
	{
		if (othersOnly)
			return;
		foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
		{
			System.Reflection.MethodInfo info = script.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(script, args);
		}
	}

	/// <summary>
	/// Caches component lookups once; subclasses overriding Awake must call base.Awake or these
	/// fields stay null.
	/// </summary>
	protected virtual void Awake()
	{
		_transform = transform;
		_gameObject = gameObject;
		_renderer = renderer;
		_collider = collider;
		_rigidbody = rigidbody;
	}

	protected virtual void Start()
	{
	}

	public void MarkAsDestroyed()
	{
		destroyed = true;
	}

	protected virtual void OnDestroy()
	{
		MarkAsDestroyed();
	}

	/// <summary>
	/// Registers the handler for the event on F_Event, owned by this object where it is an
	/// F_EventListener.
	/// </summary>
	protected void ListenFor(string eventName, System.Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, this as F_EventListener, handler);
	}

	protected void RemoveListener(string eventName, System.Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}
}
