/// <summary>
/// A settings change as its event carries it: the event's name and the kind of setting changed.
/// </summary>
public class SettingsEventInfo : EventParamsInfo
{
	public SettingsManager.SettingsType settingsType;

	public SettingsEventInfo(string eventName, SettingsManager.SettingsType settingsType)
	{
		eventType = eventName;
		this.settingsType = settingsType;
	}
}
