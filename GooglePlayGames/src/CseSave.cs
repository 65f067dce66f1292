/// <summary>
/// The part of the game save under cse.
/// </summary>
public class CseSave
{
	public readonly LocalizationSave localizationSave = new LocalizationSave();
	public readonly CharacterProgressSave characters = new CharacterProgressSave();
}
