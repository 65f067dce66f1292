using UnityEngine;

/// <summary>
/// Pop-up wrapper that keeps the track id passed to its constructor.
/// </summary>
public class DealsPopup : PopUpAbstract
{
	private string trackId;
	
	public DealsPopup(string trackId)
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
