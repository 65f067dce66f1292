namespace UWS
{
	/// <summary>
	/// The fixed part of an ability item: how it is shown.
	/// </summary>
	public class AbilityStatics
	{
		public AbilityPresentation presentation = new AbilityPresentation();
	}
}
