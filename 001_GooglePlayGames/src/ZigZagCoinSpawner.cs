using Pathfinding.Serialization.JsonFx;
using UnityEngine;

public class ZigZagCoinSpawner : AbstractCoinSpawner
{

	public float distanceBetweenCoins;
	private float oldDistanceBetweenCoins;

	/// <summary>
	/// Header only labels this group in the inspector and has no effect at runtime.
	/// </summary>
	[Header("Zigzag Config")]
	public bool zigzag;
	public bool goRight;
	public float frequency;

	protected override void UpdateOldParameters() {
	}
}
