using UnityEngine;

/// <summary>
/// Shows the visual of a button's current state: SetState activates the state object at that
/// index (STANDARD is 0, SELECTED is 1) and deactivates the others.
/// </summary>
public class ButtonStateDecorator : BaseDecorator
{
	[SerializeField]
	private GameObject[] stateVisuals = new GameObject[0];

	public void SetState(DecoratorStateNames state)
	{
		SetState((int)state);
	}

	public void SetState(int state)
	{
		for (int i = 0; i < stateVisuals.Length; i++)
			stateVisuals[i].SetActive(i == state);
	}
}
