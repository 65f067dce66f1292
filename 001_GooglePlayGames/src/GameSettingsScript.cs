using System;

/// <summary>
/// The game settings menu. Its panel belongs to the scene, and this build has none, so the menu
/// closes as soon as it is shown: onClosed runs at once.
/// </summary>
public class GameSettingsScript
{
	public static readonly GameSettingsScript Instance = new GameSettingsScript();

	public void ShowGameSettingMenu(Action onClosed, Action onShown)
	{
		onClosed();
	}
}
