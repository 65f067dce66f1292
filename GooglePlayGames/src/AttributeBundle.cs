/// <summary>
/// One attribute a perk raises: its bonus in percent grows by perLevel with each perk level.
/// </summary>
public class AttributeBundle
{
	public int perLevel;

	public int value(int level)
	{
		return perLevel * level;
	}
}
