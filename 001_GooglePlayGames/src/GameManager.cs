using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The first object of the game. It creates the loaders, collects their answers through
/// LoadReady, and marks the game loaded once every loader has answered.
/// </summary>
public class GameManager : SingletonManager<GameManager>
{
	public bool IsLoaded = false;

	private readonly List<ILoadable> loaders = new List<ILoadable>();
	private readonly List<LoadResponse> answers = new List<LoadResponse>();

	public List<LoadResponse> LoadAnswers
	{
		get { return answers; }
	}

	protected override void Start()
	{
		base.Start();
		PersistentDataLoader persistentDataLoader = new PersistentDataLoader();
		loaders.Add(persistentDataLoader);
		LocalizationStringTable stringTable = new LocalizationStringTable();
		loaders.Add(stringTable);

		persistentDataLoader.SetLoadResponse(true, true, "done");
		stringTable.Start();
	}

	/// <summary>
	/// Called by each loader with its answer; only finished loads count towards loading.
	/// </summary>
	public static void LoadReady(LoadResponse response)
	{
		Debug.Log("GameManager: " + (response.loadSuccess ? "loaded " : "failed ") + response.message);
		if (!response.loadComplete)
			return;
		GameManager manager = Instance;
		manager.answers.Add(response);
		if (!manager.IsLoaded && manager.answers.Count >= manager.loaders.Count)
		{
			manager.IsLoaded = true;
			Debug.Log("GameManager: loading finished, " + manager.answers.Count + " loaders answered");
		}
	}
}
