/// <summary>
/// Holds the rider (team) data and the glider data.
/// </summary>
public class CharacterDataManager
{
	private static CharacterDataManager instance;

	/// <summary>
	/// Each data set reads its saved selection from PlayerPrefs once, when the manager is built.
	/// </summary>
	private readonly CharacterData teamData = new CharacterData(CharacterData.CharacterType.ATHLETE);
	private readonly CharacterData gliderData = new CharacterData(CharacterData.CharacterType.GLIDER);

	public static CharacterDataManager GetInstance()
	{
		// Built on the first call; every later call returns that same manager and its two data
		// sets.
		if (instance == null)
			instance = new CharacterDataManager();
		return instance;
	}

	public CharacterData GetData(CharacterData.CharacterType type)
	{
		// Rider is the same value as ATHLETE, so it also gets the team data; GLIDER and Glider get
		// the glider data.
		return type == CharacterData.CharacterType.ATHLETE ? teamData : gliderData;
	}

	public CharacterData GetTeamData()
	{
		return teamData;
	}

	public CharacterData GetGliderData()
	{
		return gliderData;
	}

	public RiderDefinition GetRider(string id)
	{
		return teamData.GetRiderByID(id);
	}

	public GliderDefinition GetGlider(string id)
	{
		// Null when the id is unknown or its definition is not a GliderDefinition.
		return gliderData.GetByID(id) as GliderDefinition;
	}
}
