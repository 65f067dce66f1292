// Stand-in for 2D Toolkit's tk2dBaseSprite, the base of its sprites: keeps the sprite's state, draws nothing.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	// Where the sprite's origin sits on it; it is only copied, so no value is named.
	public enum Anchor
	{
	}

	public Anchor anchor;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public bool FlipY { get; set; }
	public string spriteId = "";
	public Texture texture;
	public tk2dSpriteCollectionData spriteCollection;

	// A sprite requires a MeshRenderer, which Unity adds with it; so does the stand-in.
	public tk2dBaseSprite()
	{
		if (renderer == null)
			gameObject.AddComponent<MeshRenderer>();
	}

	// The collection, made empty when none was given.
	public tk2dSpriteCollectionData Collection
	{
		get { return spriteCollection ?? (spriteCollection = new tk2dSpriteCollectionData()); }
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return Collection.GetSpriteDefinition(spriteId); }
	}

	// The camera drawing the sprite's layer, else the main camera.
	public Camera CurrentCamera
	{
		get
		{
			tk2dCamera layerCamera = tk2dCamera.CameraForLayer(gameObject.layer);
			return layerCamera == null ? Camera.main : layerCamera.camera;
		}
	}

	public void SetSprite(string name)
	{
		spriteId = name;
	}

	// Names the sprite within an asset bundle; without atlases the sprite's name is all that is kept.
	public void SetSprite(string bundle, string name)
	{
		spriteId = name;
	}

	// The sprite at a position in a collection; the stand-in's collections are not ordered, so the
	// position's number stands as the sprite's name.
	public void SetSprite(tk2dSpriteCollectionData collection, int index)
	{
		spriteCollection = collection;
		spriteId = index.ToString();
	}

	// Nothing is drawn, so a sprite counts as one unit tall before its scale and its transform's.
	public float GetWorldHeight()
	{
		return scale.y * transform.localScale.y;
	}
}
