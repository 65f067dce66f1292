using UnityEngine;

/// <summary>
/// Input decorator on a touch pad; EnableInput switches its input on and off.
/// </summary>
public class F_TouchPadDecorator : MonoBehaviour
{
	public bool EnableInput = true;
}
