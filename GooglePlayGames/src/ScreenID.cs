/// <summary>
/// The screens looked up by id.
/// </summary>
public enum ScreenID
{
	WORLD_DRUM
}
