/// <summary>
/// The flow of play: its pause and resume events, and where the mystery box is given.
/// </summary>
public class PlayFlowManager
{
	public const string PAUSE_GAME = "pauseGame";
	public const string RESUME_GAME = "resumeGame";

	public enum MysteryBoxLocation
	{
		Track
	}

	public static readonly PlayFlowManager Instance = new PlayFlowManager();

	public MysteryBoxLocation mysteryBoxLocation;
}
