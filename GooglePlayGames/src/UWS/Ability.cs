namespace UWS
{
	/// <summary>
	/// One ability of the player: its id, its type, whether the player owns it and whether it can
	/// be equipped.
	/// </summary>
	public class Ability
	{
		public string Id;
		public string Type;
		public bool Owned;
		public AbilityAvailability Availability;
		/// <summary>
		/// What the ability is, and its id under the name the reward displays read.
		/// </summary>
		public AbilityBaseInfo baseInfo = new AbilityBaseInfo();
		public string itemId { get { return Id; } }
	}
}
