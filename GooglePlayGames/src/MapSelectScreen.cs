/// <summary>
/// The map select screen; tutorialTrack is the track the tutorial is played on.
/// </summary>
public static class MapSelectScreen
{
	public static TrackDefinition tutorialTrack;
}
