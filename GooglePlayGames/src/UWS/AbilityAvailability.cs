namespace UWS
{
	/// <summary>
	/// Whether an ability can be equipped.
	/// </summary>
	public enum AbilityAvailability
	{
		Equippable
	}
}
