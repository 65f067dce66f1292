/// <summary>
/// The game save's library, reached through _Instance.
/// </summary>
public class DataLibrary
{
	public static readonly DataLibrary _Instance = new DataLibrary();

	public readonly GameSave gameSave = new GameSave();
}
