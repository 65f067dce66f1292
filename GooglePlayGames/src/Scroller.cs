/*
 * Moves a transform so that the world scrolls toward this object while moving is set: straight
 * back, or round an anchor on a curve. START_SCROLL and STOP_SCROLL events start and stop it. The
 * hint methods set or clear the anchor and the turn side. Update eases scrollSpeed toward
 * targetSpeed until a stop falls near zero.
 */
using FathomSchema;
using UnityEngine;

public class Scroller : BaseMonoBehaviour, F_EventListener
{
	private enum State
	{
		NONE,
		STRAIGHT,
		ROTATING
	};
	
	public bool moving = false;
	
	public Transform scrollTransform;
	public float scrollSpeed;
	public float targetSpeedSeconds;
	private float targetSpeed;
	
	public float rotateSpeed;
	private Transform rotateAnchor;
	private bool rotateLeft;
	
	private CharacterController ctrl;
	private State state;
	
	private void OnEnable()
	{
		F_Event.RegisterEventListener(SplineMover.START_SCROLL, this, StartScroller);
		F_Event.RegisterEventListener(SplineMover.STOP_SCROLL, this, StopScroller);
	}
	
	private void OnDisable()
	{
		F_Event.RemoveListener(this);
	}
	
	private void Awake()
	{
		base.Awake();
		ctrl = GetComponent<CharacterController>();
		state = State.NONE;
	}
	
	private void Update()
	{
		if (!moving)
			return;

		// Eases toward the target speed, reaching it in about targetSpeedSeconds.
		float ease = targetSpeedSeconds > 0f ? Time.deltaTime / targetSpeedSeconds : 1f;
		// Each frame closes the fraction dt/targetSpeedSeconds of the gap, about 3% at 60 fps with
		// 0.5 seconds; with zero seconds the speed jumps to the target.
		scrollSpeed = Mathf.Lerp(scrollSpeed, targetSpeed, Mathf.Clamp01(ease));
		// The easing never reaches zero exactly, so below 0.01 the stop completes.
		if (targetSpeed == 0f && scrollSpeed < 0.01f)
		{
			scrollSpeed = 0f;
			moving = false;
			state = State.NONE;
			return;
		}

		// The world comes toward the player: back along it on a straight, round the anchor on a
		// curve.
		if (state == State.ROTATING && rotateAnchor != null)
		{
			// The turn rate is rotateSpeed degrees per second, not the eased scrollSpeed; left
			// turns use positive angles.
			float angle = rotateSpeed * Time.deltaTime * (rotateLeft ? 1f : -1f);
			Quaternion turn = Quaternion.AngleAxis(angle, rotateAnchor.up);
			// Position and rotation both turn about the anchor's up axis, so the object swings
			// round the anchor.
			scrollTransform.position = rotateAnchor.position + turn * (scrollTransform.position - rotateAnchor.position);
			scrollTransform.rotation = turn * scrollTransform.rotation;
		}
		else
		{
			scrollTransform.position = scrollTransform.position - transform.forward * (scrollSpeed * Time.deltaTime);
		}
	}
	
	private void finishRotation()
	{
		rotateAnchor = null;
		state = moving ? State.STRAIGHT : State.NONE;
	}
	
	private void HintStraight()
	{
		finishRotation();
	}
		
	private void HintCurve( Transform anchor )
	{
		// The turn is toward the side the anchor is on.
		SetRotateAnchor(anchor);
		// A negative dot with this object's right vector puts the anchor on the left, which picks
		// the downward axis and so a left turn.
		SetRotateAxis(Vector3.Dot(transform.rotation * Vector3.right, anchor.position - transform.position) < 0f ? Vector3.up * -1f : Vector3.up);
	}
	
	private void HintVertical(Transform anchor)
	{
		SetRotateAnchor(anchor);
		SetRotateAxis(anchor.position.y > transform.position.y ? Vector3.up * -1f : Vector3.up);
	}
	
	public void SetTargetSpeed( float target )
	{
		targetSpeed = target;
	}
	
	public void SetRotateSpeed( float target )
	{
		rotateSpeed = target;
	}
	
	private void SetRotateAnchor( Transform anchor )
	{
		rotateAnchor = anchor;
		// While not moving, the anchor is only stored; StartScroller later enters ROTATING from
		// it.
		if (moving)
			state = State.ROTATING;
	}
	
	private void SetRotateAxis( Vector3 axis )
	{
		// Turning about the downward axis turns left.
		rotateLeft = Vector3.Dot(axis, Vector3.up) < 0f;
	}
	
	private void ComeToStop()
	{
		SetTargetSpeed(0f);
		if (ctrl != null)
			ctrl.enabled = false;
	}
    
	private void OnDrawGizmos()
	{}
	
	private void StartScroller(bool start = true)
	{
		if (!start)
		{
			ComeToStop();
			return;
		}
		if (ctrl != null)
			ctrl.enabled = true;
		if (scrollTransform == null)
			scrollTransform = transform;
		// The speed at start becomes the target, until SetTargetSpeed changes it.
		targetSpeed = scrollSpeed;
		moving = true;
		state = rotateAnchor != null ? State.ROTATING : State.STRAIGHT;
	}
	
	public void StartScroller(EventParamsInfo epi)
	{
		StartScroller(true);
	}
	
	public void StopScroller(EventParamsInfo epi)
	{
		StartScroller(false);
	}
}
