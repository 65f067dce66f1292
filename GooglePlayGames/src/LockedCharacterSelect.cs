using UnityEngine;

/// <summary>
/// A character on the locked character screen; it is enabled once the player has unlocked it.
/// </summary>
public class LockedCharacterSelect : MonoBehaviour
{
	public bool characterEnabled;

	public void EnableCharacter()
	{
		characterEnabled = true;
	}
}
