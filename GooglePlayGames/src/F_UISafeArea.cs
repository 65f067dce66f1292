using UnityEngine;

/// <summary>
/// The safe-area panel of the constant UI: TransferPanels shows its panels over the new screen,
/// ClearPanels takes them off for a screen that has no constant UI.
/// </summary>
public class F_UISafeArea : MonoBehaviour
{
	public void ClearPanels()
	{
		gameObject.SetActive(false);
	}

	public void TransferPanels()
	{
		gameObject.SetActive(true);
	}
}
