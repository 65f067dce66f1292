using UnityEngine;

/// <summary>
/// Unity refuses to add a second copy of this component to the same GameObject.
/// </summary>
[DisallowMultipleComponent]
public class DeactivateOnPlayerDie : BaseMonoBehaviour, F_EventListener {

	// Use this for initialization
	void Start () {		
		F_Event.RegisterEventListener(nameof(PlayerContinuedPlaying), this);
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi) {		
		// What the player died on is out of the way when the run goes on.
		gameObject.SetActive(false);
	}

	protected override void OnDestroy() {
		F_Event.RemoveListener(this);
		base.OnDestroy();
	}
}    
