using UnityEngine;

/// <summary>
/// Measures objects by their renderers.
/// </summary>
public static class BoundsAttempts
{
	/// <summary>
	/// The box holding the bounds of every renderer on the object and its children; an empty box
	/// at the object's position when it has none.
	/// </summary>
	public static Bounds CalculateBounds(GameObject gameObject)
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		if (renderers.Length == 0)
		{
			return new Bounds(gameObject.transform.position, Vector3.zero);
		}

		Vector3 min = renderers[0].bounds.center - renderers[0].bounds.size / 2f;
		Vector3 max = renderers[0].bounds.center + renderers[0].bounds.size / 2f;
		foreach (Renderer renderer in renderers)
		{
			Vector3 low = renderer.bounds.center - renderer.bounds.size / 2f;
			Vector3 high = renderer.bounds.center + renderer.bounds.size / 2f;
			min = new Vector3(Mathf.Min(min.x, low.x), Mathf.Min(min.y, low.y), Mathf.Min(min.z, low.z));
			max = new Vector3(Mathf.Max(max.x, high.x), Mathf.Max(max.y, high.y), Mathf.Max(max.z, high.z));
		}
		return new Bounds((min + max) / 2f, max - min);
	}
}
