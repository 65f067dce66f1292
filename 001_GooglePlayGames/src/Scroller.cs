using FathomSchema;
using UnityEngine;

public class Scroller : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// NONE, then STRAIGHT or ROTATING while moving.
	/// </summary>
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
	
	/// <summary>
	/// Anything set up here must be undone in OnDisable, because a component can be enabled and
	/// disabled many times.
	/// </summary>
	private void OnEnable()
	{}
	
	private void OnDisable()
	{}
	
	private void Awake()
	{}
	
	private void Update()
	{}
	
	private void finishRotation()
	{}
	
	private void HintStraight()
	{}
		
	private void HintCurve( Transform anchor )
	{}
	
	private void HintVertical(Transform anchor)
	{}
	
	public void SetTargetSpeed( float target )
	{}
	
	public void SetRotateSpeed( float target )
	{}
	
	private void SetRotateAnchor( Transform anchor )
	{}
	
	private void SetRotateAxis( Vector3 axis )
	{}
	
	private void ComeToStop()
	{}
    
	/// <summary>
	/// Unity calls OnDrawGizmos only in the editor, so drawing here costs nothing in builds.
	/// </summary>
	private void OnDrawGizmos()
	{}
	
	/// <summary>
	/// Private overload with a bool; the public one takes event params so it can serve as an event
	/// handler.
	/// </summary>
	private void StartScroller(bool start = true)
	{}
	
	public void StartScroller(EventParamsInfo epi)
	{}
	
	public void StopScroller(EventParamsInfo epi)
	{}
}
