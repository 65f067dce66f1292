/// <summary>
/// The sprite animation manager's markers: a texture given this name was made at run time, so no
/// sprite animation is created for it.
/// </summary>
public static class AnimationManager
{
	public const string DO_NOT_CREATE_SPRITE_FOR_TEXTURE = "DoNotCreateSpriteForTexture";
}
