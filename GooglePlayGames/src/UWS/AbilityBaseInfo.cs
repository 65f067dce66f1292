namespace UWS
{
	/// <summary>
	/// What an ability item is, apart from the player's copy of it.
	/// </summary>
	public class AbilityBaseInfo
	{
		public AbilityStatics statics = new AbilityStatics();
	}
}
