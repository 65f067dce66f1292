using UnityEngine;

/// <summary>
/// A reward shown by its icon on a reward popup.
/// </summary>
public class LevelUpRewardItem : MonoBehaviour
{
	/// <summary>
	/// Shows the icon at that Resources path.
	/// </summary>
	public void SetIcon(string iconPath)
	{
		gameObject.AddComponent<tk2dSpriteFromTexture>().Load(iconPath);
	}
}
