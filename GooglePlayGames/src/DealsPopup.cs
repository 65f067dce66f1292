using UnityEngine;

/// <summary>
/// Pop-up wrapper that keeps the track id passed to its constructor.
/// </summary>
public class DealsPopup : PopUpAbstract
{
	private string trackId;
	
	public DealsPopup(string trackId)
	{
		this.trackId = trackId;
	}
	
	/// <summary>
	/// The deals window gets the track whose deals it shows.
	/// </summary>
	protected override void SetPopUpSettings()
	{
		popUpName = typeof(DealsGOPopup).Name;
		screenType = ScreenType.Popup;
		parameterObjects = new object[] { trackId };
	}
}
