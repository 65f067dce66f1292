/*
 * Turns the drum's world container from pointer input and from dispatcher events. While rotation
 * input is enabled on the standalone or web player platforms, mouse drags are read each frame; in
 * every other case touches are read. A drag turns the pointer position into an angle around this
 * object, rotates the container by the change since the previous frame, and keeps the last three
 * changes. On release, those changes set a fling, and springback pulls the angle back near 0°.
 * Listeners toggle input and direction limits and set the container's angle or add to it directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldDrumRotation : BaseMonoBehaviour, F_EventListener
{
	public const string ROTATION = "drumRotation";

	public const string SET_FORWARD_ROTATION_ENABLED = "setForwardRotationEnabled";
	public const string SET_BACKWARD_ROTATION_ENABLED = "setBackwardRotationEnabled";
	public const string HARD_SET_ROTATE_AMOUNT = "hardSetRotateAmount";
	public const string SET_INITIAL_ROTATION_AMOUNT = "setInitialRotationAmount";
	public const string ROTATE_BY_AMOUNT = "rotateByAmount";
	public const string SET_ROTATION_INPUT_ENABLED = "setRotationInputEnabled";
	public const string SET_MAXIMUM_ROTATION = "setMaximumRotation";

	[SerializeField]
	private Camera cam;
	[SerializeField]
	private Transform worldContainer;



	private float drumRadius;
	private bool rotationInputEnabled = true;
	private bool forwardRotationEnabled = true;
	private bool backwardRotationEnabled = true;
	private float maxRotation;
	
	/// <summary>
	/// False until the first held frame after a press records the drag's start angle. Later frames
	/// then turn the container by the difference from it.
	/// </summary>
	private bool gotMousePos;
	/// <summary>
	/// Despite its name, this holds the pointer angle from the previous drag frame, not a running
	/// total.
	/// </summary>
	private float accumulatedRotation = 0f;
	private float rotationDelta = 0f;
	
	[SerializeField]
	private float rotateFriction;

	[SerializeField]
	private float backSpringbackAngle = 5f; // ALL measurements are in DEGREES
	[SerializeField]
	private float backSpringbackForce = 0.25f; // force is in DEGREES and arbitrary
	[SerializeField]
	private float forwardSpringbackAngle = 5f;
	[SerializeField]
	private float forwardSpringbackForce = 0.25f;

	[SerializeField]
	private float springDampeningFactor = 0.05f;
	
	private float initialRotationAmount;
	private float accumulatedEasingDelta = 0;
	
	private bool easingRotation = false;
	private float easingRotationRecoveryTime = 0;
	private float currentEasingRotationRecoveryTime = 0;
	
	/// <summary>
	/// Holds at most the three latest per-frame turn amounts of the current drag. It stays null
	/// until the first drag starts.
	/// </summary>
	private List<float> deltaList;
	
	// Optimization: Cache for the last sector index found
	private int lastIndex;
	
	protected void Awake()
	{
		AddEventListeners();
	}

	protected void AddEventListeners()
	{
		EventDispatcher.Instance.AddEventListener(SET_ROTATION_INPUT_ENABLED, SetRotationInputEnabledListener);
		EventDispatcher.Instance.AddEventListener(SET_FORWARD_ROTATION_ENABLED, SetForwardRotationEnabledListener);
		EventDispatcher.Instance.AddEventListener(SET_BACKWARD_ROTATION_ENABLED, SetBackwardRotationEnabledListener);
		EventDispatcher.Instance.AddEventListener(HARD_SET_ROTATE_AMOUNT, HardSetRotateAmountListener);
		EventDispatcher.Instance.AddEventListener(ROTATE_BY_AMOUNT, RotateByAmountListener);
		EventDispatcher.Instance.AddEventListener(SET_INITIAL_ROTATION_AMOUNT, SetInitialRotationAmount);
		EventDispatcher.Instance.AddEventListener(SET_MAXIMUM_ROTATION, SetMaximumRotationListener);
	}

	protected void Update()
	{
		// The mouse path needs rotation input enabled as well as the right platform. When input is
		// disabled, the touch path runs instead and ignores moves itself.
		if(rotationInputEnabled && (UnityUtils.GetPlatform() == UnityUtils.Platform.STANDALONE || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer))
			MouseInputUpdate();
		else
			TouchInputUpdate();
	}
	
	private void MouseInputUpdate()
	{
		if(Input.GetMouseButtonDown(0))
		{	
			// A press only clears gotMousePos and the start angle is taken on the next held frame,
			// so a press never turns the drum on its own frame.
			gotMousePos = false;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			DoFallOffRotation();
		}
		else if(Input.GetMouseButton(0))
		{
			if(rotationInputEnabled && Input.mousePosition != Vector3.zero)
			{
				// rotate with the mouse
				Vector3 current = Vector3.zero;

				Vector2 temp = Vector3.zero;

				// mouse positions are cached in pixels by default, this puts it in an ortho camera's world space
				if(cam != null && cam.orthographic)
				{
					temp = cam.ScreenToWorldPoint(Input.mousePosition);
					current.x = temp.x;
					current.y = temp.y;
				}
				else
				{
					current = Input.mousePosition;
				}
	
				if(!gotMousePos)
				{
					gotMousePos = true;
				
					Vector3 fromVector =  current - transform.position;
					fromVector.Normalize();
					
					float dotProduct = Vector3.Dot(transform.up, fromVector);
					// angleFactor runs from 0, with the pointer opposite transform.up, to 2, with
					// the pointer along it, so 0..180° is subtracted. Example: with up as world up
					// and the pointer straight to the right, atan2 gives 0, the factor is 1 and
					// the angle is -90.
					float angleFactor = 1.0f + dotProduct;
					float angle = Mathf.Atan2(current.y - transform.position.y, current.x - transform.position.x) * Mathf.Rad2Deg - angleFactor * 90.0f;

					deltaList = new List<float>();

					// Seeds the reference angle so the first moved frame turns only by the
					// movement made after this frame.
					accumulatedRotation = angle;
				}
				else
				{
					Vector3 fromVector =  current - transform.position;
					fromVector.Normalize();
					
					float dotProduct = Vector3.Dot(transform.up, fromVector);
					float angleFactor = 1.0f + dotProduct;
					float angle = Mathf.Atan2(current.y - transform.position.y, current.x - transform.position.x) * Mathf.Rad2Deg - angleFactor * 90.0f;
					
					// The per-frame turn in degrees. Example: the previous angle is -90 and the
					// new one is -80, so the container rotates 10° about z.
					rotationDelta = angle - accumulatedRotation;
					worldContainer.Rotate(new Vector3(0.0f, 0.0f, rotationDelta));
					
					AddDeltaToList(rotationDelta);
					
					accumulatedRotation = angle;
		            rotationDelta = 0f;
				}
			}
		}
	}
	
	private void TouchInputUpdate()
	{
		// Only the first touch is read; any other fingers are ignored.
		if(Input.touches.Length > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Began)
			{
				gotMousePos = false;
			}
			else if(Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended)
			{
				// A canceled touch ends a drag the same way as a lifted finger.
				DoFallOffRotation();
			}
			else if(rotationInputEnabled && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary))
			{
				Vector3 current = Vector3.zero;
				
				// Touch positions stay in screen pixels, with none of the camera conversion the
				// mouse path applies.
				current.x = Input.touches[0].position.x;
				current.y = Input.touches[0].position.y;
	            
				if(!gotMousePos)
				{
					gotMousePos = true;

	                Vector3 fromVector =  current - transform.position;
					fromVector.Normalize();
					
					float dotProduct = Vector3.Dot(transform.up, fromVector);
					float angleFactor = 1.0f + dotProduct;
					float angle = Mathf.Atan2(current.y - transform.position.y, current.x - transform.position.x) * Mathf.Rad2Deg - angleFactor * 90.0f;

					deltaList = new List<float>();

					accumulatedRotation = angle;
				}
				else
				{
					Vector3 fromVector =  current - transform.position;
					fromVector.Normalize();
					
					float dotProduct = Vector3.Dot(transform.up, fromVector);
					float angleFactor = 1.0f + dotProduct;
					float angle = Mathf.Atan2(current.y - transform.position.y, current.x - transform.position.x) * Mathf.Rad2Deg - angleFactor * 90.0f;
					
					rotationDelta =  angle - accumulatedRotation;
					worldContainer.Rotate(new Vector3(0.0f, 0.0f, rotationDelta));
					
					AddDeltaToList(rotationDelta);
					
					accumulatedRotation = angle;
		            rotationDelta = 0f;
				}
			}
		}
	}
	
	private void AddDeltaToList(float delta)
	{
		if(deltaList == null)
			deltaList = new List<float>();

		deltaList.Add(delta);
		
		// Drops the oldest entries so only the last three deltas remain, which are exactly what
		// DoFallOffRotation averages.
		while(deltaList.Count > 3)
			deltaList.RemoveAt(0);
	}
	
	private void DoFallOffRotation()
	{
		// Does nothing on a release before any drag has started. A drag shorter than three frames
		// gives targetDelta 0 but still gets springback.
		if (deltaList != null)
		{
			float targetDelta = 0;
			
			if(deltaList.Count >= 3)
			{
				foreach(float delta in deltaList)
				{
					targetDelta += delta;
				}
				
				// Takes the average of the three deltas and multiplies it by 1000. Example: deltas
				// 1, 2 and 3 average 2, giving 2000.
				targetDelta = targetDelta / deltaList.Count;
				
				targetDelta *= 1000;
			}

			// Over-roll is handled before under-roll, and each reads the angle as it stands after
			// the step before it.
			FixRollOver(targetDelta);
			FixRollUnder();
		}
	}

	private void FixRollUnder()
	{
		// DeltaAngle maps the 0..360 euler angle into -180..180, so 350° reads as -10°.
		float rollUnder = Mathf.DeltaAngle(0f, worldContainer.localEulerAngles.z);
		// Only angles more than forwardSpringbackAngle below 0 are corrected. If backward rotation
		// is disabled, the angle is clamped to that limit.
		if(rollUnder < -forwardSpringbackAngle )
		{
			if(!backwardRotationEnabled)
			{
				worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, -forwardSpringbackAngle );
				return;
			}
			
			// Example with the defaults 5, 0.25 and 0.05: the factor is 1, so -20 lerps all the
			// way to -5 and is then dampened to -0.25.
			rollUnder = Mathf.Lerp(rollUnder, -forwardSpringbackAngle,  forwardSpringbackForce * 4);
			rollUnder *= springDampeningFactor;
			
			worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, rollUnder);
		}
	}

	private void FixRollOver(float targetDelta)
	{
		float roll = Mathf.DeltaAngle(0f, worldContainer.localEulerAngles.z);
		// Only angles more than backSpringbackAngle above 0 are corrected. If forward rotation is
		// disabled, the angle is clamped to that limit.
		if(roll > backSpringbackAngle)
		{
			if(!forwardRotationEnabled)
			{
				worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, backSpringbackAngle);
				return;
			}
			
			// This lerps the raw euler z rather than the DeltaAngle value. Example with the
			// defaults: z 20 moves a quarter of the way toward 25, giving 21.25, which is dampened
			// to 1.0625.
			roll = Mathf.Lerp(worldContainer.localEulerAngles.z, backSpringbackAngle + worldContainer.localEulerAngles.z, backSpringbackForce);
			roll *= springDampeningFactor;
			
			// The fling rotates the container against targetDelta, but the next line sets the
			// angle outright, so the container ends at roll.
			worldContainer.Rotate(new Vector3(0.0f, 0.0f, -targetDelta));
			worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, roll);
		}
	}
	
	private void SetRotationInputEnabledListener(EventParamsInfo epi)
	{
		rotationInputEnabled = (bool)epi.GetParam("rotationInputEnabled", typeof(bool));
		// Re-enabling input clears gotMousePos, so the next drag takes a fresh start angle instead
		// of jumping from an old one.
		if(rotationInputEnabled)
			gotMousePos = false;
	}
	
	private void SetForwardRotationEnabledListener(EventParamsInfo epi)
	{
		forwardRotationEnabled = (bool)epi.GetParam("forwardRotationEnabled", typeof(bool));
	}

	private void SetBackwardRotationEnabledListener(EventParamsInfo epi)
	{
		backwardRotationEnabled = (bool)epi.GetParam("backwardRotationEnabled", typeof(bool));
	}

	private void HardSetRotateAmountListener(EventParamsInfo epi)
	{
		float amount = (float)epi.GetParam("hardSetRotateAmount", typeof(float));
		// Sets the angle outright, with no direction limits or springback applied.
		worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, amount);
	}

	private void RotateByAmountListener(EventParamsInfo epi)
	{
		float amount = (float)epi.GetParam("rotateByAmount", typeof(float));
		// A zero amount is skipped; any other amount is added to the current euler z.
		if(amount != 0)
		{
			worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, worldContainer.localEulerAngles.z + amount);
		}
	}
	
	private void SetInitialRotationAmount(EventParamsInfo epi)
	{
		initialRotationAmount = (float)epi.GetParam("initialRotationAmount", typeof(float));
		// Stores the value and also applies it at once as the container's angle.
		worldContainer.localEulerAngles = new Vector3(0.0f, 0.0f, initialRotationAmount);
	}
	
	private void SetMaximumRotationListener(EventParamsInfo epi)
	{
		maxRotation = (float)epi.GetParam("maximumRotation", typeof(float));
	}
	
	override protected void OnDestroy()
	{
		// Removes, one for one, the seven listeners that AddEventListeners registered.
		EventDispatcher.Instance.RemoveEventListener(SET_ROTATION_INPUT_ENABLED, SetRotationInputEnabledListener);
		EventDispatcher.Instance.RemoveEventListener(SET_FORWARD_ROTATION_ENABLED, SetForwardRotationEnabledListener);
		EventDispatcher.Instance.RemoveEventListener(SET_BACKWARD_ROTATION_ENABLED, SetBackwardRotationEnabledListener);
		EventDispatcher.Instance.RemoveEventListener(HARD_SET_ROTATE_AMOUNT, HardSetRotateAmountListener);
		EventDispatcher.Instance.RemoveEventListener(ROTATE_BY_AMOUNT, RotateByAmountListener);
		EventDispatcher.Instance.RemoveEventListener(SET_INITIAL_ROTATION_AMOUNT, SetInitialRotationAmount);
		EventDispatcher.Instance.RemoveEventListener(SET_MAXIMUM_ROTATION, SetMaximumRotationListener);
	}	
}
