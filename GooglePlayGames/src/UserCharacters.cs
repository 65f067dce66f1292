/// <summary>
/// The user's riders: the one played now, the default rider until another is chosen.
/// </summary>
public class UserCharacters
{
	public string CurrentCharacter = PersistentDataManager.DEFAULT_RIDER;
}
