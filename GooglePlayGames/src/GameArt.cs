/// <summary>
/// The sprite names of the game's shared icons, set on the scene's GameArt object.
/// </summary>
public class GameArt : SingletonManager<GameArt>
{
	public string iconXP;
	public string iconPerkXP;
	public string iconCash;
	public string iconPerkCash;
	public string iconKudo;
	public string availableChestThreeStar;
	public string xpIcon;
}
