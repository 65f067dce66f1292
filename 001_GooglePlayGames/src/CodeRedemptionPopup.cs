/// <summary>
/// Pop-up wrapper for code redemption; it only supplies pop-up settings.
/// </summary>
public class CodeRedemptionPopup : PopUpAbstract
{
	public CodeRedemptionPopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
