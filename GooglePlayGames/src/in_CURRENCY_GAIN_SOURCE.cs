/// <summary>
/// Where tracked currency came from.
/// </summary>
public enum in_CURRENCY_GAIN_SOURCE
{
	quest
}
