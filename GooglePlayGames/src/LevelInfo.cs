//-------------------------------------------------------
public class LevelInfo 
{
	/// <summary>
	/// A level the upsell offers: a level without a sprite of its own shows the sprite of the one
	/// that unlocks next.
	/// </summary>
	public class UpsellLevel
	{
		public string levelId;
		public int unlockLevel;
	}

	/// <summary>
	/// A level of the tracks menu, mapped from the carousel items asset by name: its id, whether it
	/// is listed, a playtest level, or has a demo, and its upsell levels.
	/// </summary>
	public string id;
	public bool IsVisible;
	public bool IsPlaytest;
	public bool hasDemoVersion;
	public UpsellLevel[] upsellLevels;

	/// <summary>
	/// Static state, so the track name and seed last for the whole process rather than one scene.
	/// trackName starts null.
	/// </summary>
	private static string trackName = null;
	private static int randomSeed;
	
	//-------------------------------------------------------
	public static void SetTrackName(string _trackName) 
	{
		trackName = _trackName;
		RunInfo.track = trackName;
	}
	//-------------------------------------------------------
	public static void SetRandomSeed(int _randomSeed) 
	{
		randomSeed = _randomSeed;
	}
}
