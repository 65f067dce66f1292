/// <summary>
/// A change of health: the health that remains.
/// </summary>
public class HealthParamInfo : EventParamsInfo
{
	public int healthLeft;
}
