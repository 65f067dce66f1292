/// <summary>
/// One named value of an analytics event.
/// </summary>
public class BasicAttributes
{
	public readonly string name;
	public readonly string value;

	public BasicAttributes(string name, string value)
	{
		this.name = name;
		this.value = value;
	}
}
