/// <summary>
/// Audio event names: a sound played in 3D under the parent object the event carries.
/// </summary>
public static class AudioConstants
{
	public const string HANDLE_SOUND_PLAY_3D = "handleSoundPlay3D";
}
