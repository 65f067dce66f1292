using UnityEngine;

public class RomperConfig : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// Listeners match this exact string value, spelling included.
	/// </summary>
	public const string ROMPER_ENTERED = "romperEnterd";
	
	public float jumpHeight;
	
	public void Start() {
	}
	
	public void OnTriggerEnter(Collider col) {
	}
	
	protected void PlayerContinuedPlaying(EventParamsInfo epi) {
	}
	
	/// <summary>
	/// Calls base.OnDestroy so the base class's teardown still runs.
	/// </summary>
	protected override void OnDestroy() {
		base.OnDestroy();
	}
}
