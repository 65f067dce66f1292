/*
 * Sends ROMPER_ENTERED with its jump height when the player enters its trigger, then disables its
 * collider so it goes off once; PlayerContinuedPlaying turns the collider back on.
 */
using UnityEngine;

public class RomperConfig : BaseMonoBehaviour, F_EventListener
{
	public const string ROMPER_ENTERED = "romperEnterd";
	
	public float jumpHeight;
	
	public void Start() {
		F_Event.RegisterEventListener(nameof(PlayerContinuedPlaying), this);
	}
	
	public void OnTriggerEnter(Collider col) {
		if (!col.CompareTag(DashConstants.PLAYER))
			return;
		// The romper throws the player up by its jump height, once a run.
		EventParamsInfo epi = new EventParamsInfo(jumpHeight);
		epi.sender = gameObject;
		F_Event.DispatchEvent(ROMPER_ENTERED, epi);
		// While the collider is off, later entries send nothing until the player continues.
		if (collider != null)
			collider.enabled = false;
	}
	
	protected void PlayerContinuedPlaying(EventParamsInfo epi) {
		if (collider != null)
			collider.enabled = true;
	}
	
	protected override void OnDestroy() {
		F_Event.RemoveListener(this);
		base.OnDestroy();
	}
}
