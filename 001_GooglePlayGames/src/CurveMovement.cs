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
			if(waitTimer >= endWait)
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
	}
}
