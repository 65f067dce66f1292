using System;

/// <summary>
/// The popups' state across screens: when the application last lost focus with music on, or null.
/// </summary>
public class GlobalPopupManager
{
	public static readonly GlobalPopupManager Instance = new GlobalPopupManager();

	public DateTime? timeOfDeactivation;
}
