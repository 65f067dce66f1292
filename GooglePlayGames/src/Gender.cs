/// <summary>
/// A character's gender, which picks the art state of its perk source.
/// </summary>
public enum Gender
{
	Male
}
