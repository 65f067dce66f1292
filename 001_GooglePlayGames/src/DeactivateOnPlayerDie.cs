using UnityEngine;

/// <summary>
/// Unity refuses to add a second copy of this component to the same GameObject.
/// </summary>
[DisallowMultipleComponent]
public class DeactivateOnPlayerDie : BaseMonoBehaviour, F_EventListener {

	// Use this for initialization
	void Start () {		
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi) {		
	}
}    
