/// <summary>
/// The player's levels; APP_RATING_PROMPT is sent when the player should be asked to rate the
/// app.
/// </summary>
public static class LevelController
{
	public const string APP_RATING_PROMPT = "appRatingPrompt";
}
