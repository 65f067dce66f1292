/*
 * Moves a sliced sprite's y between zeroPosition and fullPosition by a fraction carried in events,
 * and shows targetButton only while the ability is ready. Subclasses register the handlers. Start
 * hides the button, and continuing play hides it again and puts the sprite back at zeroPosition.
 */
using Zenmetor.Localization;
using UnityEngine;

public partial class AbilityIndicator : BaseMonoBehaviour, F_EventListener
{
	[SerializeField]
	GameObject targetButton;

	private float difference;
	public tk2dSlicedSprite slicedSprite;
	public float zeroPosition;
	public float fullPosition;

	protected override void Start()
	{
		targetButton.SetActive(false);
	}

	protected void SetIndicatorPercent(EventParamsInfo epi)
	{
		// The event value is a double. 0 lands at zeroPosition and 1 at fullPosition; with
		// positions 0 and 10, a value of 0.5 gives y 5. Mathf.Lerp clamps the fraction to 0..1, so
		// 1.4 stays at fullPosition.
		float percent = (float)EventParamsInfo.GetDouble(epi);

		SetPercentage(percent);
	}

	protected void AbilityReady(EventParamsInfo epi)
	{
		targetButton.SetActive(true);
	}
	
	protected void AbilityNotReady(EventParamsInfo epi)
	{
		targetButton.SetActive(false);
	}

	protected void ContinuePlaying(EventParamsInfo epi)
	{
		targetButton.SetActive(false);
		SetPercentage(0.0f);
	}

	protected void SetPercentage(float percent)
	{
		// Only y changes; the sprite keeps its current x and z.
		SetPercentage(percent,	new Vector3(slicedSprite.transform.localPosition.x, 
		                                              zeroPosition, 
		                                              slicedSprite.transform.localPosition.z));
	}

	/// <summary>
	/// Places the sprite at zeroPoint with its y moved from zeroPosition toward fullPosition by
	/// the percentage.
	/// </summary>
	protected void SetPercentage(float percent, Vector3 zeroPoint)
	{
		zeroPoint.y = Mathf.Lerp(zeroPosition, fullPosition, percent);
		slicedSprite.transform.localPosition = zeroPoint;
	}

	protected void OnDestroy()
	{
		// Unregisters first, so the event manager stops calling handlers on this object once it is
		// gone.
		F_EventManager.RemoveListener(this);
		MarkAsDestroyed();
	}
}
