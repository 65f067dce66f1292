/// <summary>
/// The continue screen was toggled: Value is true when it opens, false when it closes.
/// </summary>
public class ContinueScreenTParamInfo : EventParamsInfo
{
	public bool Value;
}
