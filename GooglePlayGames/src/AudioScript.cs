global using FishingSFX = SfxEnum;

/// <summary>
/// Front of Audio used by the world drum screens: PlaySFX plays a sound effect through Audio.
/// The effects are also named FishingSFX.
/// </summary>
public class AudioScript
{
	public static readonly AudioScript Instance = new AudioScript();

	public void PlaySFX(SfxEnum sound)
	{
		Audio.Instance.PlaySound(sound);
	}
}
