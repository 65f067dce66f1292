/// <summary>
/// The menus' requests that shared UI scripts make: pausing goes to the pause state that
/// StateController holds, errors show in a message window, and closing closes the newest window
/// (see GuiManager).
/// </summary>
public class UIManager
{
	public static readonly UIManager instance = new UIManager();

	/// <summary>
	/// The perk list on screen, or null.
	/// </summary>
	public VisualPerkPopulator PerkList
	{
		get { return UnityEngine.Object.FindObjectOfType<VisualPerkPopulator>(); }
	}

	public void PauseButtonPressed()
	{
		F_StateManager.self.SwitchScreen(StateController.instance.PauseMenuState);
	}

	public void ShowErrorPopup(string message)
	{
		Utils.CreatePopUp(string.Empty, message);
	}

	/// <summary>
	/// The window is told BACK, as when it is left without an answer.
	/// </summary>
	public void StartClosingPopup()
	{
		GuiManager.ClosePopUp(new string[] { ExitButtonResult.BACK.ToString() });
	}
}
