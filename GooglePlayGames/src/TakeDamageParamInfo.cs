using UnityEngine;

/// <summary>
/// A hit to deal: the object hit and the damage, as the event's first two parameters.
/// </summary>
public class TakeDamageParamInfo : EventParamsInfo
{
	public TakeDamageParamInfo(GameObject target, int damage) : base(target, damage)
	{
	}
}
