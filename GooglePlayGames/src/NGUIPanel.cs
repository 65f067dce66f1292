using UnityEngine;

/// <summary>
/// An NGUI panel of the scene and its scale weight: the half-width, in world units, that it
/// covers on a desktop screen.
/// </summary>
public class NGUIPanel : MonoBehaviour
{
	public float ScaleWeight;
}
