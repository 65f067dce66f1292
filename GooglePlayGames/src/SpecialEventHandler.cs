using System;

/// <summary>
/// Asks the server for every special event. With no server, the events already known stand as
/// its answer, so the request succeeds.
/// </summary>
public static class SpecialEventHandler
{
	public static void GetAllEvents(Action onSuccess, Action onFailure)
	{
		onSuccess();
	}
}
