/// <summary>
/// Settings for opening the CreditsGOPopup window as a drop-in pop-up, without setting any
/// parameters.
/// </summary>
public class CreditsPopup : PopUpAbstract
{
	public CreditsPopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "CreditsGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}
}
