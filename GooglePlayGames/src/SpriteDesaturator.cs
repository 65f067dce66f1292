/*
 * Caches whichever tk2d sprite components sit on its object in Awake; any that are absent leave
 * their field null.
 */
using UnityEngine;

public class SpriteDesaturator : MonoBehaviour
{
	private tk2dSprite sprite;
	private tk2dSlicedSprite slicedSprite;
	private tk2dSpriteFromTexture spriteFromTexture;

	private void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
		slicedSprite = GetComponent<tk2dSlicedSprite>();
		spriteFromTexture = GetComponent<tk2dSpriteFromTexture>();
	}
}
