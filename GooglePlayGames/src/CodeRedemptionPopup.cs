/// <summary>
/// Settings that open CodeRedemptionGOPopup as a pop-up; Show opens that window directly through
/// GuiManager.
/// </summary>
public class CodeRedemptionPopup : PopUpAbstract
{
	public CodeRedemptionPopup()
	{
	}

	public static void Show()
	{
		GuiManager.OpenPopUp(typeof(CodeRedemptionGOPopup), false);
	}
	
	protected override void SetPopUpSettings()
	{
		popUpName = typeof(CodeRedemptionGOPopup).Name;
		screenType = ScreenType.Popup;
	}
}
