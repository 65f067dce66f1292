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
	}
}
