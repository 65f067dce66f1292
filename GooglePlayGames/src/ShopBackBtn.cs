/// <summary>
/// The shop's back button; its keys are the PlayerPrefs entries set when the burger player, all
/// players or the burger glider are owned.
/// </summary>
public class ShopBackBtn
{
	public const string HAS_BURGER_PLAYER = "HasBurgerPlayer";
	public const string HAS_ALL_PLAYERS = "HasAllPlayers";
	public const string HAS_BURGER_GLIDER = "HasBurgerGlider";
}
