using System;

/// <summary>
/// Helpers shared by the menus: message pop-ups opened through GuiManager, times in seconds since
/// 1 January 1970 (UTC), and number conversions.
/// </summary>
public static class Utils
{
	/// <summary>
	/// The window opened for a pop-up name that is not a window class.
	/// </summary>
	private const string MESSAGE_WINDOW = "PopUpGO_SimpleOk";

	/// <summary>
	/// Opens the window class named popUpName, or the simple OK window when no class has that
	/// name, built from the name and the message's localization key. When the window exits,
	/// onExit gets its answer and the window closes.
	/// </summary>
	public static PopUpAbstract CreatePopUp(string popUpName, string message, Action<string[]> onExit = null)
	{
		Type windowClass = Type.GetType(popUpName) ?? Type.GetType(MESSAGE_WINDOW);
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(windowClass, false, false, popUpName, message);
		if (onExit != null)
		{
			Action<string[]> close = popup._exitCallback;
			popup._exitCallback = delegate(string[] parameters)
			{
				onExit(parameters);
				close(parameters);
			};
		}
		return popup;
	}

	/// <summary>
	/// As above; when the window exits, onExit gets the argument.
	/// </summary>
	public static PopUpAbstract CreatePopUp(string popUpName, string message, Action<string> onExit, string argument)
	{
		return CreatePopUp(popUpName, message, delegate(string[] parameters) { onExit(argument); });
	}

	public static long GetCurrentTime()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// How long after the second time the first one is; negative when it is earlier.
	/// </summary>
	public static TimeSpan CompareDates(long time, long other)
	{
		return TimeSpan.FromSeconds(time - other);
	}

	public static int ToInt(string number)
	{
		return int.Parse(number);
	}

	/// <summary>
	/// The event number for a name; the same name gives the same number while the game runs.
	/// </summary>
	public static int GenerateCode(string name)
	{
		return name.GetHashCode();
	}

	/// <summary>
	/// True when the value is within a few of the smallest floats of zero.
	/// </summary>
	public static bool ApproximatelyZero(float value)
	{
		return Math.Abs(value) < float.Epsilon * 8;
	}
}
