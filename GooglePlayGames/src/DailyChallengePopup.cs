/*
 * Settings for opening the DailyChallengeGOPopup window as a drop-in pop-up with an empty
 * parameter list.
 */
using UnityEngine;

public class DailyChallengePopup : PopUpAbstract
{
	public DailyChallengePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "DailyChallengeGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		this.parameterObjects = new object[0];
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}
}
