using UnityEngine;

public class HeightChanger : BaseMonoBehaviour 
{
	public static readonly string ENTER_RAMP = FathomEventNames.GamePlayEvents.ENTER_RAMP;

	protected bool setupByPlayer = false;

	protected virtual void Awake ()
	{
	}
	
	/// <summary>
	/// With no argument, the call counts as not triggered by the player.
	/// </summary>
	public virtual void Setup(bool triggeredByPlayer = false) {
	}
	
	protected override void OnDestroy() {
    }

}
