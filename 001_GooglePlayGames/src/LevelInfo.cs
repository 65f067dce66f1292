//-------------------------------------------------------
public class LevelInfo 
{
	/// <summary>
	/// Static state, so the track name and seed last for the whole process rather than one scene.
	/// trackName starts null.
	/// </summary>
	private static string trackName = null;
	private static int randomSeed;
	
	//-------------------------------------------------------
	public static void SetTrackName(string _trackName) 
	{
	}
	//-------------------------------------------------------
	public static void SetRandomSeed(int _randomSeed) 
	{
	}
}
