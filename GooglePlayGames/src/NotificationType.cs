/// <summary>
/// The kinds of in-game notification, one a popup of NotificationManager, in the order of its popups.
/// </summary>
public enum NotificationType
{
	Notification,
	Challenge,
	Achievement,
	Race,
	RaceLost,
	DailyRace,
	MysteryBoxRace,
	LifeCrystalRace
}
