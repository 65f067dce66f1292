/// <summary>
/// The name of the event posted when a character has been bought.
/// </summary>
public static class CharacterProductMediator
{
	public const string CHARACTERPURCHASED = "characterPurchased";
}
