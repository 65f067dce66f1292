using UnityEngine;

/// <summary>
/// The player's craft as the movers see it: its control state, its invincibility time, whether the
/// run is over and the screen blacked out, and the collider it hovers on.
/// </summary>
public class HovercraftController : SingletonManager<HovercraftController>
{
	public enum ControlState
	{
		Grounded,
		Invincible,
		Tumbling,
		NoCollider
	}

	public ControlState controlState;
	public bool blackOut;
	public bool gameOver;
	public float invincibilityTimeRemaining;
	public bool showSpeedLabel;
	public HovercraftHeat Heat;

	public void SetSpeedLabel(bool moving)
	{
		showSpeedLabel = moving;
	}

	/// <summary>
	/// Spline nodes lie on the ground, so a point on the spline comes back as it is.
	/// </summary>
	public Vector3 SnapToGroundAlign(Vector3 position)
	{
		return position;
	}

	/// <summary>
	/// The craft's collider, added on first use when the craft has none.
	/// </summary>
	public Collider getHoverCollider()
	{
		if (collider == null)
			gameObject.AddComponent<BoxCollider>();
		return collider;
	}

	/// <summary>
	/// The craft has no transition between states, so withTransition changes nothing.
	/// </summary>
	public void SetControlState(ControlState state, bool withTransition)
	{
		controlState = state;
	}
}
