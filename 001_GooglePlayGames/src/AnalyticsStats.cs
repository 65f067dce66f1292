/// <summary>
/// A named statistic of the player's, set or added to during play.
/// </summary>
public class AnalyticsStats
{
	public readonly string name;
	public float value;

	public AnalyticsStats(string name)
	{
		this.name = name;
	}

	public void SetValue(float amount)
	{
		value = amount;
	}

	public void IncrementValue(float amount)
	{
		value += amount;
	}
}
