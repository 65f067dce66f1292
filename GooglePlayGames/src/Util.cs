/// <summary>
/// UI helpers.
/// </summary>
public static class Util
{
	/// <summary>
	/// The toggle state that shows the setting: On for true, Off for false.
	/// </summary>
	public static DashEnums.Toggle GetButtonStateNameForToggle(bool isOn)
	{
		return isOn ? DashEnums.Toggle.On : DashEnums.Toggle.Off;
	}
}
