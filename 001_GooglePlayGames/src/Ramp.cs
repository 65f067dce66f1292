using UnityEngine;


public class Ramp : HeightChanger, F_EventListener 
{ 
	/// <summary>
	/// Private const, used only inside Ramp.
	/// </summary>
	private const float LANE_CHANGE_VALIDITY_THRESHOLD = 1f;

	private BoxCollider _bounceCollider;
	
	float percent;
	float dot;

    /// <summary>
    /// Overrides HeightChanger's virtual Awake.
    /// </summary>
    protected override void Awake()
	{
	}
	
	public override void Setup(bool triggeredByPlayer = false)
	{
	}
       
	void OnDrawGizmos() 
	{
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi)
	{
	}
	
	private void LaneChangeInfoRequest(EventParamsInfo epi)
	{
	}

	protected override void OnDestroy()
	{

	}
}
