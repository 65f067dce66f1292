using System;

/// <summary>
/// The game settings menu: the settings popup. onShown runs once it is open, onClosed once it
/// closes.
/// </summary>
public class GameSettingsScript
{
	public static readonly GameSettingsScript Instance = new GameSettingsScript();

	public void ShowGameSettingMenu(Action onClosed, Action onShown)
	{
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(SettingsGOPopup), false, false);
		Action<string[]> close = popup._exitCallback;
		popup._exitCallback = delegate(string[] parameters)
		{
			close(parameters);
			onClosed();
		};
		if (onShown != null)
		{
			onShown();
		}
	}
}
