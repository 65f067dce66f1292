/// <summary>
/// A costume shared by riders, locked until granted.
/// </summary>
public class SharedCostume
{
	public bool unlocked;
}
