using System.Collections.Generic;

/// <summary>
/// Values shared through the cloud save, by key.
/// </summary>
public class CloudData
{
	private readonly Dictionary<string, object> values = new Dictionary<string, object>();

	/// <summary>
	/// The value under the key, or the default given when there is none.
	/// </summary>
	public object GetCloudData(string key, object defaultValue)
	{
		object value;
		return values.TryGetValue(key, out value) ? value : defaultValue;
	}

	public void SetCloudData(string key, object value)
	{
		values[key] = value;
	}
}
