using UnityEngine;

/// <summary>
/// Base of the screens shown as a scene: each sets itself up and then enters.
/// </summary>
public class BaseScene : MonoBehaviour
{
	public virtual void Initialize()
	{
	}

	public virtual void EnterScene()
	{
	}
}
