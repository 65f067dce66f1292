namespace UWS
{
	/// <summary>
	/// How an ability is shown: the title an ability item carries, and the name its config shows.
	/// </summary>
	public class AbilityPresentation
	{
		public string Title;
		public string displayName;
	}
}
