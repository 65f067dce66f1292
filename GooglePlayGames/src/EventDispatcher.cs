using System;

/// <summary>
/// Instance front of F_Event used by the world drum screens, with their event and parameter names.
/// </summary>
public class EventDispatcher
{
	public const string ROTATION = "Rotation";
	public const string START_ADVENTURE = "StartAdventure";
	public const string SECTOR_FINISHED_LOADING = "SectorFinishedLoading";
	public const string SECTOR_CHANGED = "SectorChanged";
	public const string LOADING_COMPLETE = "LoadingComplete";
	public const string NODE_STATUS_CHANGED = "NodeStatusChanged";
	public const string ACHIEVEMENT_PTR = "AchievementPointer";
	public const string ACHIEVEMENT_CLAIMABLE = "AchievementClaimable";
	public const string POPUP_CREATED = "PopupCreated";
	public const string LAST_POPUP_DESTROYED = "LastPopupDestroyed";
	public const string EXIT_TEAM_SCREEN = "ExitTeamScreen";
	public const string AD_STATE_CHANGE = "AdStateChange";
	public const string PLAYER_LEVELED = "PlayerLeveled";

	/// <summary>
	/// Parameter of LAST_POPUP_DESTROYED: the name of the popup destroyed.
	/// </summary>
	public const string LAST_POPUP_NAME = "lastPopupName";

	public static readonly EventDispatcher Instance = new EventDispatcher();

	public void AddEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RegisterEventListener(eventName, handler);
	}

	public void RemoveEventListener(string eventName, Action<EventParamsInfo> handler)
	{
		F_Event.RemoveEventListener(eventName, handler);
	}

	public void DispatchEvent(string eventName, EventParamsInfo epi)
	{
		F_Event.DispatchEvent(eventName, epi);
	}
}
