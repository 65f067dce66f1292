/// <summary>
/// What a panel is asked to do when a remote player's info has loaded.
/// </summary>
public enum PanelFunctions
{
	ShowRemotePlayer
}
