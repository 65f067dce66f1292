using System.Collections.Generic;

/// <summary>
/// The dimensions sent with an analytics event: its attributes as a name to value table, the form
/// FathomAnalytics.FireEvent takes.
/// </summary>
public class GA_Dimensions : Dictionary<string, string>
{
	public GA_Dimensions(BasicAttributes attributes)
	{
		Add(attributes.name, attributes.value);
	}
}
