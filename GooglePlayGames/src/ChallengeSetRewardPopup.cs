/// <summary>
/// Pop-up wrapper for the challenge set reward screen; it only supplies pop-up settings.
/// </summary>
public class ChallengeSetRewardPopup : PopUpAbstract
{
	public ChallengeSetRewardPopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "ChallengeSetRewardGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		// The window pays the set's rewards when it closes, so it comes in at once.
		this.parameterObjects = new object[0];
		this.tweenInStyle = Tweener.TweenStyle.Drop;
		this.StartCoroutineSynchronously = true;
	}
}
