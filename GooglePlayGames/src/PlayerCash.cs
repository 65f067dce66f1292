/// <summary>
/// The player's standing that currencies are counted against: the player's level.
/// </summary>
public class PlayerCash
{
	public static readonly PlayerCash Instance = new PlayerCash();

	public int Level
	{
		get { return PlayerInfo.Instance.playerLevel; }
	}
}
