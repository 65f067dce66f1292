using UnityEngine;
using Pathfinding.Serialization.JsonFx;

public class JumpArcCoinSpawner : AbstractCoinSpawner
{

	/// <summary>
	/// Zero-based indices, so the landing key is the fifth and the apex the third.
	/// </summary>
	private const int JUMP_APEX_KEY_INDEX = 2;
	private const int JUMP_LANDING_KEY_INDEX = 4;

	protected override void UpdateOldParameters() {
		base.UpdateOldParameters();
	}

	/// <summary>
	/// The jump's spline rises from its first node to the apex node and comes down on the landing
	/// node: the coins are spread evenly over that stretch, the first on the take-off and the last
	/// on the landing.
	/// </summary>
	protected override CoinLocation[] GetCoinLocations() {
		float length = 0f;
		for (int i = 1; i <= JUMP_LANDING_KEY_INDEX && i < spline.nodes.Count; i++) {
			length += (spline.nodes[i].transform.position - spline.nodes[i - 1].transform.position).magnitude;
		}
		float spacing = numberOfCoins > 1 ? length / (numberOfCoins - 1) : 0f;
		return LayAlongSpline(spline.nodes[0].transform.position, spacing, i => Vector3.zero);
	}
}
