/// <summary>
/// Settings for opening DailyRaceGOPopup as a drop-in pop-up with an empty parameter list.
/// </summary>
public class DailyRacePopup : PopUpAbstract
{
	public DailyRacePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "DailyRaceGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		this.parameterObjects = new object[0];
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}
}
