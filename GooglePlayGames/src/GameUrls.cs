/// <summary>
/// The game's web addresses: url_base is the game server's.
/// </summary>
public class GameUrls
{
	public static readonly GameUrls Instance = new GameUrls();

	public string url_base = "https://www.example.com/";
}
