using System.Collections;

/// <summary>
/// A mission as the menus show it, built from a table of its values; the reward text names the
/// rider ("charactername") or glider ("glidername") the reward is about.
/// </summary>
public class UIMission
{
	private readonly Hashtable data;

	public UIMission(Hashtable data)
	{
		this.data = data;
	}

	public string rewardText
	{
		get { return Localize.text((string)(data["charactername"] ?? data["glidername"])); }
	}
}
