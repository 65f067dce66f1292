/// <summary>
/// The settings a run mode gives the current run, each a typed key with its value.
/// </summary>
public static class RunModeConstants
{
	/// <summary>
	/// One setting of the run and the value it has.
	/// </summary>
	public class Setting<T>
	{
		public readonly T value;

		public Setting(T value)
		{
			this.value = value;
		}
	}

	public static readonly Setting<bool> IS_RENT_ONLY = new Setting<bool>(false);
	public static readonly Setting<int> MAX_CHARGE = new Setting<int>(5);
	public static readonly Setting<float> TIME_UNTIL_NEW_VIDEO_AVAILABLE = new Setting<float>(0f);
}
