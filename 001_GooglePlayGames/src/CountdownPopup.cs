using UnityEngine;

/// <summary>
/// Pop-up wrapper for the countdown; it only supplies pop-up settings.
/// </summary>
public class CountdownPopup : PopUpAbstract
{
	public CountdownPopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
