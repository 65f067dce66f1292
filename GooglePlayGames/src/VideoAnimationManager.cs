/// <summary>
/// Plays the tutorial's video animations; IsPlaying is true while one plays.
/// </summary>
public static class VideoAnimationManager
{
	public static bool IsPlaying;
}
