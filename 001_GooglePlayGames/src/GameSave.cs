/// <summary>
/// The game save held by DataLibrary.
/// </summary>
public class GameSave
{
	public readonly CseSave cse = new CseSave();
}
