/// <summary>
/// Settings for a drop-in pop-up that opens the ChallengeGOPopup window and hands it setId, then
/// titleId, as its parameters.
/// </summary>
public class ChallengePopup : PopUpAbstract
{
	string setId;
	string titleId;
	
	public ChallengePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "ChallengeGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		// ChallengeGOPopup reads the challenge set id first.
		this.parameterObjects = new object[]{ setId, titleId };
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}
}
