/*
 * Static helpers for tk2d sprites: load a texture by path into a tk2dSpriteFromTexture, switch an
 * atlased sprite's frame, and switch a sprite's material between the shaders at COLOR_SHADER_PATH
 * and BW_SHADER_PATH. Each shader is looked up on first use and cached in a static field shared by
 * every call. The path constants name resource folders for other code to build paths from.
 */
using System;
using UnityEngine;

public partial class TextureLookup {
	private const string COLOR_SHADER_PATH		= "tk2d/BlendVertexColor";
	private const string BW_SHADER_PATH			= "tk2d/BlendVertexBW";

	public const string CHARACTER_BODY_PATH		= "Art/CharacterPortraits/";
	public const string CHARACTER_BUST_PATH		= "Art/CharacterBusts/";
	public const string CHARACTER_ICON_PATH		= "";
	public const string CHARACTER_HUD_PATH		= "";

	public const float RIDER_TO_GLIDER_SCALE_MOD = 0.7f;

	public const string GLIDER_ICON_PATH		= "Art/GliderIcons/";

	public const string REWARDS_PATH			= "Art/Rewards/";

	public const string CHALLENGE_ICON_PATH		= "Art/ChallengeIcons/";

	public const string PERK_ICON_PATH			= "Art/PerkIcons/";

	/// <summary>
	/// Cached shaders, null until first needed.
	/// </summary>
	private static Shader _colorShader;
	private static Shader _bwShader;

	public static void SetSpriteFromTexture(ref tk2dSpriteFromTexture spriteFromTexture, string path, bool inColor = true) {
		// A missing texture or a null target returns without change; the texture is loaded before
		// the target is checked.
		Texture texture = ResourceManager.Load(path) as Texture;
		if (texture == null)
			return;
		
		if (spriteFromTexture == null)
			return;
		
		spriteFromTexture.Create(texture);
	}

	public static void SetSpriteFromTextureSaturation(ref tk2dSpriteFromTexture spriteFromTexture, bool inColor = true) {
		if (spriteFromTexture == null)
			throw new InvalidOperationException("attempted to change saturation mode on a null reference");

		// Only the shader for the requested mode is looked up; the other cache is left alone.
		if (inColor && _colorShader == null)
			_colorShader = Shader.Find(COLOR_SHADER_PATH);
		else if (!inColor && _bwShader == null)
			_bwShader = Shader.Find(BW_SHADER_PATH);
		
		// In Unity, .material gives the renderer its own material instance, so other sprites
		// sharing the material keep their shader.
		spriteFromTexture.renderer.material.shader = inColor ? _colorShader : _bwShader;
	}

	public static void SetAtlasedSprite(ref tk2dSprite sprite, string id, bool inColor = true) {
		if (sprite == null)
			throw new InvalidOperationException("attempted to change texture on a null reference");

		Renderer spriteRenderer = sprite.renderer;
		// The shader is set before the frame changes.
		SetSpriteSaturation(ref spriteRenderer, inColor);
		sprite.SetSprite(id);
	}

	public static void SetAtlasedSprite(ref tk2dSlicedSprite slicedSprite, string id, bool inColor = true) {
		if (slicedSprite == null)
			throw new InvalidOperationException("attempted to change texture on a null reference");

		Renderer spriteRenderer = slicedSprite.renderer;
		SetSpriteSaturation(ref spriteRenderer, inColor);
		slicedSprite.SetSprite(id);
	}

	public static void SetAtlasedSpriteSaturation(ref tk2dSprite sprite, bool inColor = true) {
		if (sprite == null)
			throw new InvalidOperationException("attempted to change saturation mode on a null reference");

		Renderer spriteRenderer = sprite.renderer;
		SetSpriteSaturation(ref spriteRenderer, inColor);
	}

	public static void SetAtlasedSpriteSaturation(ref tk2dSlicedSprite slicedSprite, bool inColor = true) {
		if (slicedSprite == null)
			throw new InvalidOperationException("attempted to change saturation mode on a null reference");

		Renderer spriteRenderer = slicedSprite.renderer;
		SetSpriteSaturation(ref spriteRenderer, inColor);
	}

	/// <summary>
	/// Shared by the atlased overloads. When Shader.Find returns null, the null is cached and the
	/// lookup is tried again on the next call.
	/// </summary>
	private static void SetSpriteSaturation(ref Renderer spriteRenderer, bool inColor) {
		if (inColor && _colorShader == null)
			_colorShader = Shader.Find(COLOR_SHADER_PATH);
		else if (!inColor && _bwShader == null)
			_bwShader = Shader.Find(BW_SHADER_PATH);

		spriteRenderer.material.shader = inColor ? _colorShader : _bwShader;
	}
}
