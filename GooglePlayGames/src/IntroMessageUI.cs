/// <summary>
/// The intro message box's events: a dialog shown and hidden.
/// </summary>
public static class IntroMessageUI
{
	public const string DISPLAY_DIALOG_CALLED = "displayDialogCalled";
	public const string HIDE_DIALOG_CALLED = "hideDialogCalled";
}
