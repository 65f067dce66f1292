/*
 * Describes how the achievements popup opens: its prefab name, a drop tween and no parameters.
 */
using UnityEngine;

public class AchievementsPopup : PopUpAbstract
{
	protected override void SetPopUpSettings()
	{
		this.popUpName = "AchievementsGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		this.parameterObjects = new object[0];
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}
}
