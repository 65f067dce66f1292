namespace UWS
{
	/// <summary>
	/// A rider the player rents: the rider's id and how long the rent lasts.
	/// </summary>
	public class Rent
	{
		public string characterId;
		public int duration;
	}
}
