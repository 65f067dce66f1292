using UnityEngine;

/// <summary>
/// Pop-up wrapper for the countdown; it only supplies pop-up settings.
/// </summary>
public class CountdownPopup : PopUpAbstract
{
	public CountdownPopup()
	{
	}
	
	/// <summary>
	/// The countdown window comes in as a pop-up and starts at once.
	/// </summary>
	protected override void SetPopUpSettings()
	{
		popUpName = typeof(CountdownGOPopup).Name;
		screenType = ScreenType.Popup;
		parameterObjects = new object[0];
		tweenInStyle = Tweener.TweenStyle.Drop;
		StartCoroutineSynchronously = true;
	}
}
