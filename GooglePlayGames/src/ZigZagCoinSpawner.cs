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
		base.UpdateOldParameters();
		oldDistanceBetweenCoins = distanceBetweenCoins;
	}

	/// <summary>
	/// Coins along the spline that also step sideways, to the right with goRight, by half their
	/// spacing a coin: with zigzag they turn back every frequency coins, otherwise they cross in one
	/// diagonal.
	/// </summary>
	protected override CoinLocation[] GetCoinLocations() {
		int leg = frequency >= 1f ? Mathf.RoundToInt(frequency) : 1;
		float side = goRight ? 1f : -1f;
		return LayAlongSpline(transform.position, distanceBetweenCoins, i => {
			int step = i % (2 * leg);
			float across = zigzag ? (step <= leg ? step : 2 * leg - step) : i;
			return new Vector3(side * across * distanceBetweenCoins * 0.5f, 0f, 0f);
		});
	}
}
