using UnityEngine;

/// <summary>
/// Holds the enemies' shared effects; the effects it spawns are kept under its object.
/// </summary>
public class EnemyManager : BaseMonoBehaviour
{
	/// <summary>
	/// The effect shown where an enemy or bullet is destroyed.
	/// </summary>
	public GameObject enemyNormalDestructionFX;
}
