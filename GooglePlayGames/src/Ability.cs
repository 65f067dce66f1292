/// <summary>
/// An ability by its id. The element names are the abilities that fill the in-race meter.
/// </summary>
public class Ability
{
	public const string Earth = "earth";
	public const string Electricity = "electricity";
	public const string Tech = "tech";
	public const string Wind = "wind";
	public const string Water = "water";
	public const string Death = "death";

	public readonly string AbilityId;

	public Ability(string abilityId)
	{
		AbilityId = abilityId;
	}
}
