/// <summary>
/// Half-size Facebook share dialog; it is built from FBHalfSheetParams.
/// </summary>
public class PopUp_FacebookHalfSizeDialog : PopUpGOAbstract
{
}
