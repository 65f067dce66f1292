using UnityEngine;

/// <summary>
/// A racer's effects along the spline: the object that shows the racer, where it is not the
/// racer's own.
/// </summary>
public class SplineEffectHandler : BaseMonoBehaviour
{
	public GameObject VisualObject;
}
