namespace BaseUtils
{
	/// <summary>
	/// The game's frame time, as the engine gives it.
	/// </summary>
	public static class Time
	{
		public static float deltaTime
		{
			get { return UnityEngine.Time.deltaTime; }
		}
	}
}
