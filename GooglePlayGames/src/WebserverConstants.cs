/// <summary>
/// The names the UWS server uses; PlayerKeys are the keys of the player's values.
/// </summary>
public class WebserverConstants
{
	/// <summary>
	/// The lives a challenge's crystal reward gives for each crystal.
	/// </summary>
	public const int LIFECRYSTAL_MULITLPLE = 3;

	/// <summary>
	/// The keys of the game settings that name the reward icons' paths.
	/// </summary>
	public static class GameSettings
	{
		public const string COINS_PATH = "coinsPath";
		public const string CRYSTALS_PATH = "crystalsPath";
		public const string HELMETS_PATH = "helmetsPath";
		public const string ABILITIES_PATH = "abilitiesPath";
	}

	public static class PlayerKeys
	{
		public const string CURRENCY2 = "currency2";
	}
}
