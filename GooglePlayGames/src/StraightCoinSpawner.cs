using Pathfinding.Serialization.JsonFx;
using UnityEngine;

/// <summary>
/// Distance-based layout; the spacing has its own old copy, separate from the base fields.
/// </summary>
public class StraightCoinSpawner : AbstractCoinSpawner
{

	public float distanceBetweenCoins;
	private float oldDistanceBetweenCoins;
	
	protected override void UpdateOldParameters() {
		base.UpdateOldParameters();
		oldDistanceBetweenCoins = distanceBetweenCoins;
	}

	/// <summary>
	/// A line of coins along the spline from the spawner, distanceBetweenCoins apart.
	/// </summary>
	protected override CoinLocation[] GetCoinLocations() {
		return LayAlongSpline(transform.position, distanceBetweenCoins, i => Vector3.zero);
	}
}
