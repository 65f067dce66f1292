using UnityEngine;

/// <summary>
/// The screen where the player picks a racer.
/// </summary>
public class RacerSelectScreen : MonoBehaviour
{
	/// <summary>
	/// Whether the game was started with Marv: no racer of the game's data is Marv, so never.
	/// </summary>
	public static bool CheckIfGameStartedWithMarv()
	{
		return false;
	}
}
