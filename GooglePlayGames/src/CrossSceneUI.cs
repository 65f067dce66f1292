using UnityEngine;

/// <summary>
/// A UI element that can stay up across screens; a screen that opens closes the ones it lists.
/// </summary>
public class CrossSceneUI : MonoBehaviour
{
	public void UIClose()
	{
		gameObject.SetActive(false);
	}
}
