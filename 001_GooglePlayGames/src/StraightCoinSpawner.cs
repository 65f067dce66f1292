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
	}
}
