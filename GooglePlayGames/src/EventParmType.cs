/// <summary>
/// The kind of value that EventParamsFactory puts in an EventParamsInfo.
/// </summary>
public enum EventParmType
{
	BOOL,
	STRING,
	CHARGE_REFILLED
}
