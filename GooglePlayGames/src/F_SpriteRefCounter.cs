using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of widgets that show downloaded textures on their sprite. The textures are counted across
/// all widgets; each widget counts its texture once, and ReleaseSprites gives the count back,
/// destroying the texture when no widget uses it any more.
/// </summary>
public class F_SpriteRefCounter : BaseMonoBehaviour
{
	private static readonly Dictionary<Texture2D, int> textureRefCounts = new Dictionary<Texture2D, int>();

	public tk2dSprite sprite;

	private Texture2D countedTexture;

	/// <summary>
	/// Counts the texture for this widget, once, and returns the sprite that shows it.
	/// </summary>
	protected tk2dSprite AddTextureRefCountOnce(Texture2D texture)
	{
		if (texture != countedTexture)
		{
			ReleaseSprites();
			int count;
			textureRefCounts.TryGetValue(texture, out count);
			textureRefCounts[texture] = count + 1;
			countedTexture = texture;
		}
		return sprite;
	}

	protected void ReleaseSprites()
	{
		if (countedTexture == null)
			return;
		if (--textureRefCounts[countedTexture] == 0)
		{
			textureRefCounts.Remove(countedTexture);
			Destroy(countedTexture);
		}
		countedTexture = null;
	}

	/// <summary>
	/// The number with thousands separators, e.g. 12,345.
	/// </summary>
	protected string FormatNumber(int number)
	{
		return number.ToString("N0", CultureInfo.InvariantCulture);
	}
}
