/// <summary>
/// Upgrade window for one rider or glider.
/// </summary>
public class PopUp_UpgradeCharacter : PopUpGOAbstract
{
	public void Init(int characterId, CharacterData.CharacterType characterType)
	{
		SetData(characterId, characterType);
	}
}
