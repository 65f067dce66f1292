namespace UWS
{
	/// <summary>
	/// The player's accounts with the social networks. The player is not signed in to Facebook
	/// until the game's own login call, so a check finds no connection.
	/// </summary>
	public class PlayerAccountManager
	{
		public static void CheckFacebook(object caller)
		{
			UnityEngine.Debug.Log("UWS: Facebook not connected");
		}
	}
}
