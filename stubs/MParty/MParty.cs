// Stand-in for the MParty SDK: no host app changes its settings or shows its events, so observers are never called and events are not recorded.
using System;
using System.Collections.Generic;

public class MParty
{
	public enum Settings
	{
		MUSIC,
		SFX,
		VIBRATION
	}

	public class EventInfo
	{
		public string message;
		public Dictionary<string, string> data;
	}

	public void ObserveSettingChanged(Settings setting, Action<object> observer)
	{
	}

	public void RecordCustomEvent(string eventName, Func<EventInfo, string> formatMessage, Dictionary<string, string> parameters)
	{
	}
}
