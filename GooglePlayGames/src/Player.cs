using System.Collections.Generic;

/// <summary>
/// The player playing now: the gear flown, the abilities taken into the race (by component name)
/// and the saved progress.
/// </summary>
public class Player
{
	public PlayerGear playerGear = new PlayerGear();
	public List<string> ActiveAbilities = new List<string>();

	public PlayerInfo _PlayerInfo
	{
		get { return G.user; }
	}
}
