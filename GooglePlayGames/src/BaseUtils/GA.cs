namespace BaseUtils
{
	/// <summary>
	/// The game's analytics front for custom dimensions; this build sends no analytics, so a call
	/// records nothing.
	/// </summary>
	public static class GA
	{
		public static void SetCustomDimension01(UserData.ActivationState state)
		{
		}
	}
}
