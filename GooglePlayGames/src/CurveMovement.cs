using UnityEngine;

/// <summary>
/// Drives local position, scale and rotation from ten curves sampled over 0 to 1. Update does
/// nothing while playNow is false.
/// </summary>
public class CurveMovement : BaseMonoBehaviour
{
	private GameObject currentObject;
	public float animTime = 1f;
	public float startWait = 0f;
	public float endWait = 0f;
	public bool pingPong;
	private float timer = 0f;
	private float waitTimer = 0f;
	private bool playNow = false;
	private bool forwardPlay = true;
	public bool easeInOut = false;
	
	[HideInInspector] public AnimationCurve moveX;
	[HideInInspector] public AnimationCurve moveY;
	[HideInInspector] public AnimationCurve moveZ;
	/// <summary>
	/// The four rotate curves are raw quaternion x, y, z, w components, not Euler angles, and they
	/// are not renormalised here.
	/// </summary>
	[HideInInspector] public AnimationCurve rotate0;
	[HideInInspector] public AnimationCurve rotate1;
	[HideInInspector] public AnimationCurve rotate2;
	[HideInInspector] public AnimationCurve rotate3;
	[HideInInspector] public AnimationCurve scaleX;
	[HideInInspector] public AnimationCurve scaleY;
	[HideInInspector] public AnimationCurve scaleZ;
	
	void Awake()
	{
		base.Awake();
		currentObject = gameObject;
		bakeAnimCurve();
		// The curves play once as the object comes into the world.
		playNow = true;
	}
	
	void Update()
	{
		if(playNow == true)
		{
			// A negative waitTimer is the start delay, still counting up toward zero.
			if(waitTimer >= 0)
			{
				// timer grows by deltaTime × animTime toward animTime, so a pass lasts about one
				// second whatever animTime is. Reverse play samples the same curves at 1 - t.
				if(timer <= animTime)
				{
					//transform our object properties
					if(forwardPlay == true)
					{
						//applying our animation
						parentTransform.localPosition = new Vector3(moveX.Evaluate(timer / animTime), moveY.Evaluate(timer / animTime), moveZ.Evaluate(timer / animTime));
						parentTransform.localScale = new Vector3(scaleX.Evaluate(timer / animTime), scaleY.Evaluate(timer / animTime), scaleZ.Evaluate(timer / animTime));
						//converting back to a quaternion
						Quaternion angle = new Quaternion(rotate0.Evaluate(timer / animTime), rotate1.Evaluate(timer / animTime), rotate2.Evaluate(timer / animTime), rotate3.Evaluate(timer / animTime));
						//setting our rotation
						parentTransform.localRotation = angle;
						//overshooting our timer a bit to make our waitTimer only fire once per play
						timer += Time.deltaTime * animTime;
					}
					else
					{
						//applying our animation
						parentTransform.localPosition = new Vector3(moveX.Evaluate(1 - (timer / animTime)), moveY.Evaluate(1 - (timer / animTime)), moveZ.Evaluate(1 - (timer / animTime)));
						parentTransform.localScale = new Vector3(scaleX.Evaluate(1 - (timer / animTime)), scaleY.Evaluate(1 - (timer / animTime)), scaleZ.Evaluate(1 - (timer / animTime)));
						//converting back to a quaternion
						Quaternion angle = new Quaternion(rotate0.Evaluate(1 - (timer / animTime)), rotate1.Evaluate(1 - (timer / animTime)), rotate2.Evaluate(1 - (timer / animTime)), rotate3.Evaluate(1 - (timer / animTime)));
						//setting our rotation
						parentTransform.localRotation = angle;
						//overshooting our timer a bit to make our waitTimer only fire once per play
						timer += Time.deltaTime * animTime;
					}
				}
				else
				{
					waitTimer += Time.deltaTime;
					// Pushing timer to ten times animTime keeps the check above false until the
					// reset below sets it back to 0.
					timer = animTime * 10f; //multiply by 10 so we never play this again until we reset our values
				}
			}
			else
			{
				waitTimer += Time.deltaTime;
			}
			//check to see if we need to reset our animation
			if(timer > animTime && waitTimer >= endWait)
			{
				if(pingPong == true)
				{
					forwardPlay = !forwardPlay;
				}
				else 
				{
					// Without pingPong, a forward play snaps back to the start pose and a reverse
					// play snaps to the end pose.
					if(forwardPlay == true)
					{
						goStartPosition();
					}
					else
					{
						goEndPosition();
					}	
				}
				timer = 0f;
				// The start delay is stored as a negative wait, so startWait 0.5 gives -0.5. The
				// first play has no delay, because waitTimer starts at 0.
				waitTimer = startWait * -1;
				playNow = false;
			}
		}
	}
	
	public void setStartPosition()
	{
		//converting back to a quaternion
		Quaternion angle = new Quaternion(rotate0.Evaluate(0), rotate1.Evaluate(0), rotate2.Evaluate(0), rotate3.Evaluate(0));
		//setting our rotation
		parentTransform.localRotation = angle;
		//apply other transforms
		parentTransform.localScale = new Vector3(scaleX.Evaluate(0), scaleY.Evaluate(0), scaleZ.Evaluate(0));
		parentTransform.localPosition = new Vector3(moveX.Evaluate(0), moveY.Evaluate(0), moveZ.Evaluate(0));
	}
	
	public void setEndPosition()
	{
		//converting back to a quaternion
		Quaternion angle = new Quaternion(rotate0.Evaluate(1), rotate1.Evaluate(1), rotate2.Evaluate(1), rotate3.Evaluate(1));
		//setting our rotation
		parentTransform.localRotation = angle;
		//apply other transforms
		parentTransform.localScale = new Vector3(scaleX.Evaluate(1), scaleY.Evaluate(1), scaleZ.Evaluate(1));
		parentTransform.localPosition = new Vector3(moveX.Evaluate(1), moveY.Evaluate(1), moveZ.Evaluate(1));
	}
	//call this function to set start
	public void goStartPosition()
	{
		setStartPosition();
	}
	//call this function to set end
	public void goEndPosition()
	{
		setEndPosition();
	}
	
	public void bakeAnimCurve()
	{
		// A curve left unset holds the object's own local pose all through the play.
		Vector3 position = currentObject.transform.localPosition;
		Vector3 scale = currentObject.transform.localScale;
		Quaternion rotation = currentObject.transform.localRotation;
		moveX = moveX ?? new AnimationCurve(new Keyframe(0f, position.x, 0f, 0f), new Keyframe(1f, position.x, 0f, 0f));
		moveY = moveY ?? new AnimationCurve(new Keyframe(0f, position.y, 0f, 0f), new Keyframe(1f, position.y, 0f, 0f));
		moveZ = moveZ ?? new AnimationCurve(new Keyframe(0f, position.z, 0f, 0f), new Keyframe(1f, position.z, 0f, 0f));
		rotate0 = rotate0 ?? new AnimationCurve(new Keyframe(0f, rotation.x, 0f, 0f), new Keyframe(1f, rotation.x, 0f, 0f));
		rotate1 = rotate1 ?? new AnimationCurve(new Keyframe(0f, rotation.y, 0f, 0f), new Keyframe(1f, rotation.y, 0f, 0f));
		rotate2 = rotate2 ?? new AnimationCurve(new Keyframe(0f, rotation.z, 0f, 0f), new Keyframe(1f, rotation.z, 0f, 0f));
		rotate3 = rotate3 ?? new AnimationCurve(new Keyframe(0f, rotation.w, 0f, 0f), new Keyframe(1f, rotation.w, 0f, 0f));
		scaleX = scaleX ?? new AnimationCurve(new Keyframe(0f, scale.x, 0f, 0f), new Keyframe(1f, scale.x, 0f, 0f));
		scaleY = scaleY ?? new AnimationCurve(new Keyframe(0f, scale.y, 0f, 0f), new Keyframe(1f, scale.y, 0f, 0f));
		scaleZ = scaleZ ?? new AnimationCurve(new Keyframe(0f, scale.z, 0f, 0f), new Keyframe(1f, scale.z, 0f, 0f));
	}
}
