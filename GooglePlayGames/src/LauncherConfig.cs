using UnityEngine;

public class LauncherConfig : BaseMonoBehaviour 
{
	/// <summary>
	/// Listeners must use this exact value.
	/// </summary>
	public const string LAUNCHER_ENTERED = "launcherEnterd";

	public float jumpHeight;

	public void Start() {
		base.Start();
	}

	public void OnTriggerEnter(Collider col) {
		if (!col.CompareTag(DashConstants.PLAYER))
			return;
		// The launcher sends the player up by its jump height.
		EventParamsInfo epi = new EventParamsInfo(jumpHeight);
		epi.sender = gameObject;
		F_Event.DispatchEvent(LAUNCHER_ENTERED, epi);
	}
}
