/// <summary>
/// Where the riders' and gliders' art is, and the rider database.
/// </summary>
public class CharacterLoader
{
	public const string RIDER_ART_PREFIX = "Art/CharacterBusts/";
	public const string GLIDER_ART_PREFIX = "Art/Rewards/";
	private const string FREE_REVIVE_ART = "free_revive";

	private static CharacterLoader instance;

	/// <summary>
	/// Which way the art faces.
	/// </summary>
	public enum Direction
	{
		Down,
		FreeRevive
	}

	public enum RiderPerk
	{
		NONE,
		REVIVE,
		SHIELD
	}

	public static CharacterLoader GetInstance()
	{
		if (instance == null)
			instance = new CharacterLoader();
		return instance;
	}

	/// <summary>
	/// The riders; the same data as CharacterDataManager's team data.
	/// </summary>
	public CharacterData AthleteDatabase
	{
		get { return CharacterDataManager.GetInstance().GetTeamData(); }
	}

	/// <summary>
	/// The art of a rider or glider facing a direction, e.g. "Art/CharacterBusts/rider_a_down".
	/// </summary>
	public static string GetCharPath(CharacterDefinition definition, Direction direction)
	{
		string prefix = definition is GliderDefinition ? GLIDER_ART_PREFIX : RIDER_ART_PREFIX;
		return prefix + definition.HighResIcon + "_" + direction.ToString().ToLower();
	}

	public static string GetFreeRevivePath(Direction direction)
	{
		return RIDER_ART_PREFIX + FREE_REVIVE_ART + "_" + direction.ToString().ToLower();
	}
}
