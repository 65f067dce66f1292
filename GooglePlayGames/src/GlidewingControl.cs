using UnityEngine;

/// <summary>
/// Turns a glider's input into motion: the held buttons into an axis, and a direction into motion
/// over the ground. speed scales the push the glider gets each frame.
/// </summary>
public class GlidewingControl : BaseMonoBehaviour
{
	public float speed;

	/// <summary>
	/// x is the horizontal axis and y the vertical one: 1 while its button is held, else 0.
	/// </summary>
	public Vector2 UpdateAxis(bool vertical, bool horizontal)
	{
		return new Vector2(horizontal ? 1f : 0f, vertical ? 1f : 0f);
	}

	/// <summary>
	/// The direction laid flat on the ground whose normal is up.
	/// </summary>
	public Vector3 DirectionToMotion(Vector3 direction, Vector3 up)
	{
		return direction - up * Vector3.Dot(direction, up);
	}
}
