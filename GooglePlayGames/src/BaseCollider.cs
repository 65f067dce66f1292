using UnityEngine;

/// <summary>
/// Base of the game's colliders; CollidersEnabled switches them all on or off.
/// </summary>
public class BaseCollider : MonoBehaviour
{
	public static bool CollidersEnabled = true;
}
