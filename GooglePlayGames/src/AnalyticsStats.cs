/// <summary>
/// A named statistic of the player's, set or added to during play, and saved with the player.
/// </summary>
public class AnalyticsStats
{
	public string name { get; }
	public float value { get; set; }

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
