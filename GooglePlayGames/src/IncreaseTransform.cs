using System.Collections;
using UnityEngine;

/// <summary>
/// Changes the colour of the sprite on its object: to a 0xRRGGBB colour, or in a short flicker.
/// </summary>
public class IncreaseTransform : BaseMonoBehaviour
{
	private const float FLICKER_TIME = 0.1f;

	public void CycleColor(int color)
	{
		GetComponent<tk2dBaseSprite>().color = new Color(((color >> 16) & 0xFF) / 255f, ((color >> 8) & 0xFF) / 255f, (color & 0xFF) / 255f);
	}

	/// <summary>
	/// With showWhite set, shows the sprite white for a moment, then in its own colour again.
	/// </summary>
	public void FlickerColor(bool showWhite)
	{
		StartCoroutine(Flicker(showWhite));
	}

	private IEnumerator Flicker(bool showWhite)
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		Color color = sprite.color;
		if (showWhite)
		{
			sprite.color = Color.white;
		}
		yield return new WaitForSeconds(FLICKER_TIME);
		sprite.color = color;
	}
}
