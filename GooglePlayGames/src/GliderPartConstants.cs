/// <summary>
/// Glider ids and the glider parts they fall back to when the data maps them none.
/// </summary>
public static class GliderPartConstants
{
	public const string BUDDYGLIDER = "BuddyGlider";
	public const string PUPPYGLIDER = "PuppyGlider";
	public const string BOX_ID = "box";
	public const string BALL_ID = "ball";
}
