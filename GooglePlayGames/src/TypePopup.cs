/// <summary>
/// The popups named when one closes (EventId.PopupClosed), by number.
/// </summary>
public static class TypePopup
{
	public const int FB1 = 1;
	public const int MysteryBox = 2;
}
