using SimpleJSON;
using UnityEngine;

/// <summary>
/// Keeps the characters' lives, refilled one at a time; the refill time comes from the extra
/// lives config.
/// </summary>
public class CharacterLifeManager : SingletonManager<CharacterLifeManager>, ILoadable
{
	public const string LIFE_COUNT_CHANGED = "eventLifeCountChanged";
	private int lifeRefillTimeSeconds;
	LoadResponse loadResponse;
	private int LastKnownLifeCount;
	private bool ready;
	
	public CharacterLifeManager():base()
	{

		// Loading starts in the constructor, before any Unity callback runs. The event passes this
		// manager as its payload.
		loadResponse = LoadResponse.LoadAsset(GameConfig.BKVAR_BASEPATH + "ExtraLives/extra_lives_flexible");
		EventManager.Instance.PostEvent("ExtraLivesDefinitionRequested", EventAction.PlayEvent, this);
	}

	protected override void Start()
	{
		base.Start();
		ParseLivesConfig();
	}

	void ParseLivesConfig()
	{
		JSONNode config = JSON.Parse((Resources.Load(loadResponse.message) as TextAsset).text);
		lifeRefillTimeSeconds = config["lifeRefillTimeSeconds"].AsInt;
		SetLoadResponse(true, true, GetType().Name + ": a life every " + lifeRefillTimeSeconds + "s");
	}
	public void ConsumeLife()
	{
		PlayerInfo.Instance.lostLives++;
		UpdateLifeCount();
	}
	public void GrantLife()
	{
		PlayerInfo.Instance.lostLives = System.Math.Max(PlayerInfo.Instance.lostLives - 1, 0);
		UpdateLifeCount();
	}
	
	public void FillLives()
	{
		PlayerInfo.Instance.lostLives = 0;
		UpdateLifeCount();
	}
	// -- Internal -- //
	
	// Recalculate current life count and raise an event with it
	// and reset the time until the next life
	private void UpdateLifeCount()
	{
		LastKnownLifeCount = StaticVariables.maxLives - PlayerInfo.Instance.lostLives;
		EventManager.Instance.PostEvent(LIFE_COUNT_CHANGED, EventAction.PlayEvent, LastKnownLifeCount);
		RunMode.Instance.User.WhenLivesRegenerated = Utils.GetCurrentTime() + lifeRefillTimeSeconds;
	}

	// The same for one character's own lives, kept in the game save's character counts; the
	// event also names the character
	private void UpdateLifeCount(string characterID)
	{
		LastKnownLifeCount = DataLibrary._Instance.gameSave.cse.characters.GetProgressCount(characterID);
		EventManager.Instance.PostEvent(LIFE_COUNT_CHANGED, EventAction.PlayEvent, new EventParamsInfo(LastKnownLifeCount).Add(EventParamsInfo.PARAM_ID, characterID));
		RunMode.Instance.User.WhenLivesRegenerated = Utils.GetCurrentTime() + lifeRefillTimeSeconds;
	}
	


	// PLAYER relates below this point //
	// --------------------------------------------------------
	private void Update()
	{
		if (PlayerInfo.Instance.lostLives > 0 && Utils.GetCurrentTime() >= RunMode.Instance.User.WhenLivesRegenerated)
			GrantLife();
	}

	/// <summary>
	/// ILoadable callback for the load started in the constructor.
	/// </summary>
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		loadResponse.singleton = this;
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
    }

}
