/// <summary>
/// One loader's answer: whether its load has finished, whether it succeeded and a message.
/// NotifyOfCompletion records the answer and hands it to GameManager.
/// </summary>
public class LoadResponse
{
	public ILoadable singleton;
	public bool loadComplete;
	public bool loadSuccess = true;
	public string message = "";
	/// <summary>
	/// Set when a finished load found nothing to load.
	/// </summary>
	public bool ReturnedEmpty;

	public LoadResponse()
	{
	}

	public LoadResponse(bool loadComplete, bool success, string message)
	{
		this.loadComplete = loadComplete;
		this.loadSuccess = success;
		this.message = message;
	}

	public bool IsComplete
	{
		get { return loadComplete; }
		set { loadComplete = value; }
	}

	public bool WasSuccessful
	{
		get { return loadSuccess; }
		set { loadSuccess = value; }
	}

	public string ErrorMessage
	{
		get { return message; }
		set { message = value; }
	}

	/// <summary>
	/// A response for loading the asset at path (under Resources): not complete yet, its message
	/// names the asset until the owner reads it and answers.
	/// </summary>
	public static LoadResponse LoadAsset(string path)
	{
		return new LoadResponse(false, true, path);
	}

	public void NotifyOfCompletion(bool loadComplete, bool success, string message)
	{
		this.loadComplete = loadComplete;
		this.loadSuccess = success;
		this.message = message;
		GameManager.LoadReady(this);
	}
}
