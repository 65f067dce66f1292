/// <summary>
/// A rider as an arena unlock gives it, by name.
/// </summary>
public class Rider
{
	public string RiderName;

	public Rider(string riderName)
	{
		RiderName = riderName;
	}
}
