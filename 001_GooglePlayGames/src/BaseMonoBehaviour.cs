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
}
