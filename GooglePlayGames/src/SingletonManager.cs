using UnityEngine;

/// <summary>
/// One instance of T for the whole game. A component is found in the scene, or made on a
/// GameObject of its own when none is there; any other class is constructed.
/// </summary>
public abstract class SingletonManager<T> : BaseMonoBehaviour where T : class
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null || (_instance is Object live && !live))
			{
				_instance = null;
				if (typeof(Component).IsAssignableFrom(typeof(T)))
				{
					_instance = Object.FindObjectOfType(typeof(T)) as T;
					if (_instance == null)
						_instance = new GameObject(typeof(T).Name).AddComponent(typeof(T)) as T;
				}
				else
				{
					_instance = System.Activator.CreateInstance(typeof(T), true) as T;
				}
			}
			return _instance;
		}
	}

	public static T instance
	{
		get { return Instance; }
	}

	protected override void Awake()
	{
		base.Awake();
		if (_instance == null || (_instance is Object live && !live))
			_instance = this as T;
	}
}
