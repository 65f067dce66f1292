using UnityEngine;

/// <summary>
/// The tutorial's pointing hand, while one is shown.
/// </summary>
public static class Tutorial_Hand
{
	public enum States
	{
		LOOPING
	}

	private static GameObject hand;

	/// <summary>
	/// Shows the hand at (x, y) on the screen, turned by angle degrees, moving as the state says.
	/// </summary>
	public static void Show(int x, int y, int angle, States state)
	{
		if (hand == null)
		{
			hand = new GameObject("Tutorial_Hand");
		}
		hand.transform.position = new Vector3(x, y, 0);
		hand.transform.localEulerAngles = new Vector3(0, 0, angle);
		hand.SetActive(true);
	}

	public static void Hide()
	{
		if (hand != null)
		{
			hand.SetActive(false);
		}
	}
}
