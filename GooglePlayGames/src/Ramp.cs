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
		_bounceCollider = GetComponent<BoxCollider>();
		base.Awake();
		F_Event.RegisterEventListener(SplineMover.LANE_CHANGE_INFO_REQUEST, this, LaneChangeInfoRequest);
		F_Event.RegisterEventListener(nameof(PlayerContinuedPlaying), this);
	}
	
	public override void Setup(bool triggeredByPlayer = false)
	{
		base.Setup(triggeredByPlayer);
		// While the player rides the ramp its sides are not bounced off.
		if (_bounceCollider != null)
			_bounceCollider.enabled = !triggeredByPlayer;
	}
       
	void OnDrawGizmos() 
	{
	}

	protected void PlayerContinuedPlaying(EventParamsInfo epi)
	{
		// A continued run meets the ramp afresh.
		Setup();
	}
	
	private void LaneChangeInfoRequest(EventParamsInfo epi)
	{
		// A lane change that would hit this ramp is valid only while the mover is no higher than
		// LANE_CHANGE_VALIDITY_THRESHOLD above its surface.
		SplineMover.LaneChangeHitInfo info = epi.value as SplineMover.LaneChangeHitInfo;
		if (info == null || info.hitObject != gameObject || epi.sender == null)
			return;
		Vector3 offset = epi.sender.transform.position - transform.position;
		percent = Mathf.Clamp01(Vector3.Dot(transform.forward, offset) / transform.localScale.z);
		dot = Vector3.Dot(transform.up, offset);
		info.valid = dot <= LANE_CHANGE_VALIDITY_THRESHOLD;
	}

	protected override void OnDestroy()
	{
		F_Event.RemoveListener(this);
		base.OnDestroy();
	}
}
