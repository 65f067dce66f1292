using UnityEngine;

public class HeightChanger : BaseMonoBehaviour 
{
	public static readonly string ENTER_RAMP = FathomEventNames.GamePlayEvents.ENTER_RAMP;

	protected bool setupByPlayer = false;

	protected virtual void Awake ()
	{
		base.Awake();
		Setup();
	}
	
	/// <summary>
	/// With no argument, the call counts as not triggered by the player.
	/// </summary>
	public virtual void Setup(bool triggeredByPlayer = false) {
		setupByPlayer = triggeredByPlayer;
		// The player coming onto the height change tells the race about it.
		if (triggeredByPlayer)
			EventManager.Instance.PostEvent(ENTER_RAMP, EventAction.FireAndForget, gameObject);
	}
	
	protected override void OnDestroy() {
		base.OnDestroy();
    }

}
