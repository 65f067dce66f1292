using System.Collections.Generic;

namespace UWS
{
	/// <summary>
	/// The game's data on the UWS server. Its objects are known by hashed id; the rider unlocks
	/// are the ones looked up.
	/// </summary>
	public class GameData
	{
		public List<RiderUnlock> RiderUnlocks = new List<RiderUnlock>();
		public List<GliderUnlock> GliderUnlocks = new List<GliderUnlock>();
		public List<Ability> AbilityItems = new List<Ability>();

		/// <summary>
		/// The game setting the server sends under the key; with no server none is set, so it is
		/// null and callers fall back to their own value.
		/// </summary>
		public string GetAttributeValue(string key)
		{
			return null;
		}

		public RiderUnlock HashIdGetObject(string hashId)
		{
			RiderUnlock rider = new RiderUnlock();
			rider.Id = hashId;
			return rider;
		}
	}
}
