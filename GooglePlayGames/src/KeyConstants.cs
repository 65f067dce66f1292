/// <summary>
/// Event keys of the player's moves: a collision in the tutorial profile, a romper boost.
/// </summary>
public static class KeyConstants
{
	public const string PROFILE_COLLISION = "profileCollision";
	public const string ROMPER_BOOST = "romperBoost";
}
