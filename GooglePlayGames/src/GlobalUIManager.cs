/// <summary>
/// The UI's state across screens: whether a screen change is under way, and the last background
/// music, as a track or by file name.
/// </summary>
public class GlobalUIManager
{
	public static readonly GlobalUIManager Instance = new GlobalUIManager();

	public bool isTransitioning;
	public object lastBackgroundMusic;
}
