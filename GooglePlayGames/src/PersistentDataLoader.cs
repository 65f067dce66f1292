/// <summary>
/// Loads the saved player and settings data as soon as it is constructed, then reports a finished,
/// successful step to GameManager.LoadReady with the message "PersistentDataLoader: done".
/// </summary>
public class PersistentDataLoader : ILoadable
{
	#region members
	private LoadResponse loadResponse;
	#endregion
	
	#region properties
	#endregion
	
	#region constructors
	/// <summary>
	/// Loads the save, then answers.
	/// </summary>
	public PersistentDataLoader()
	{
		PersistentDataManager.Load();
		SetLoadResponse(true, true, "done");
	}
	#endregion
	
	#region public
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		loadResponse = new LoadResponse(loadComplete, success, this.GetType().ToString() + ": " + message);
		GameManager.LoadReady(loadResponse);
	}
	#endregion
}
