// Stand-in for 2D Toolkit's tk2dSpriteFromTexture: a sprite made from a whole texture; keeps the
// texture it was given or loaded, draws nothing.
using UnityEngine;

public class tk2dSpriteFromTexture : tk2dBaseSprite
{
	public float aspectRatio;
	public bool pixelPerfectPointSampling;

	public void Create(Texture source)
	{
		texture = source;
	}

	public void SetTexture(Texture source)
	{
		texture = source;
	}

	// Loads the texture at a Resources path; the source the game names for it is not needed here.
	public void Load(string path, object source = null)
	{
		texture = Find(path);
	}

	public void UpdateExternalTexture(string path, bool option = false)
	{
		texture = Find(path);
	}

	// Sets the texture by name; null clears it.
	public void Texture(string name)
	{
		texture = Find(name);
	}

	private static Texture Find(string path)
	{
		return path == null ? null : Resources.Load(path, typeof(Texture2D)) as Texture;
	}
}
