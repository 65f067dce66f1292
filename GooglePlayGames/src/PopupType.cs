global using PopUpType = PopupType;
global using Popups = PopupType;

/// <summary>
/// The pop-ups opened by type. Callers also name it PopUpType and Popups.
/// </summary>
public enum PopupType
{
	UPGRADE_CHARACTER,
	GUIReceiptScreen,
	GUIRechargeEnergyBundlesScreen,
	GUIAchievementsScreen,
	WORLD_DRUM,
	WORLD_DRUM_LOADING,
	INFO,
	WAIT,
	NETWORK_ERROR,
	FACEBOOK_DOCK,
	FACEBOOK_LOGIN,
	FACEBOOK_NEWSFEED,
	ACHIEVEMENTS,
	GenericReward,
	GenericOk,
	YesNoPopup,
	Leaderboard,
	Tickets,
	SelectRider
}
