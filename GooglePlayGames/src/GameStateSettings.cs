/// <summary>
/// What a game state allows on its screen: input, the side panel, and padding around the buttons.
/// </summary>
public class GameStateSettings
{
	public bool inputEnabled;
	public bool sidePanelEnabled;
	public bool buttonPadding;

	public void SetInputEnabled(bool enabled)
	{
		inputEnabled = enabled;
	}

	public void SetSidePanelEnabled(bool enabled)
	{
		sidePanelEnabled = enabled;
	}

	public void SetButtonPadding(bool padded)
	{
		buttonPadding = padded;
	}
}
