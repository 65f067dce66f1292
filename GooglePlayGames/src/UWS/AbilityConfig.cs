namespace UWS
{
	/// <summary>
	/// The game's settings for one ability, by the ability's id: how it is shown.
	/// </summary>
	public class AbilityConfig
	{
		public string abilityID;
		public AbilityPresentation presentation = new AbilityPresentation();
	}
}
