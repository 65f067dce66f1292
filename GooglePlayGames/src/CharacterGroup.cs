/// <summary>
/// The group of characters a racer belongs to.
/// </summary>
public class CharacterGroup
{
}
