using UnityEngine;

/// <summary>
/// Checks the Facebook dock for a screen: the screen's panel is told, through the named message,
/// that the dock has loaded. The new-item mark on the dock icon expires, for good, once the icon
/// is used.
/// </summary>
public class FacebookLoginCheckManager
{
	public static readonly FacebookLoginCheckManager Instance = new FacebookLoginCheckManager();

	public void DockCheck(ScreenID screen, string message)
	{
		WorldDrumScreen panel = DisplayAsset.Instance.FindPanel<WorldDrumScreen>(screen);
		panel.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	public void IconExpire()
	{
		PlayerPrefsX.SetBool("facebookDockIconExpired", true);
	}
}
