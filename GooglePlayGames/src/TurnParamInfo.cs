/// <summary>
/// A turn or lane change: transfer is above 0 to the right, 0 or below to the left.
/// </summary>
public class TurnParamInfo : EventParamsInfo
{
	public float transfer;
}
