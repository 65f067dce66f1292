/// <summary>
/// A virtual currency by name, or a condition on one (a name and the value it must have).
/// </summary>
public class SpendableCurrency
{
	public string name;
	public object value;

	public SpendableCurrency(string name, object value = null)
	{
		this.name = name;
		this.value = value;
	}
}
