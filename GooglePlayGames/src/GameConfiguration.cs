/// <summary>
/// How the next race is set up: which race, of what kind, whether it is unlocked, the rider (null
/// for the player's own) and whether the glider is off.
/// </summary>
public class GameConfiguration
{
	public bool UnlockedRace;
	public GameConstants.RaceType RaceType;
	public int RaceId;
	public RiderDefinition SelectedRider;
	public bool DisableGliderForRace;
}
