using UnityEngine;

/// <summary>
/// Fits the panels under a root to the screen: panels are laid out for 16:9, so on a narrower
/// screen they are scaled down to keep their full width in view.
/// </summary>
public class F_PanelResizer
{
	public void ResizePanels(Transform root)
	{
		float fit = Mathf.Min(1f, ((float)Screen.width / Screen.height) / (16f / 9f));
		foreach (F_Panel panel in root.GetComponentsInChildren<F_Panel>(true))
			panel.transform.localScale = new Vector3(fit, fit, 1f);
	}
}
