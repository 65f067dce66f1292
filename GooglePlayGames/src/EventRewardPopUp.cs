/*
 * Keeps an event's rewards and the player's rank and hands them to EventRewardGOPopUp as drop-in
 * pop-up parameters.
 */
using System.Collections.Generic;

public class EventRewardPopUp : PopUpAbstract
{
	private List<Reward> rewards;
	private int rank;
	
	public EventRewardPopUp(List<Reward> rewards, int rank)
	{
		this.rewards = rewards;
		this.rank = rank;
	}
	
	protected override void SetPopUpSettings()
	{
		this.popUpName = "EventRewardGOPopUp";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		// The order must stay as it is: the list first, the rank second, as the window casts them.
		this.parameterObjects = new object[]{rewards, rank};
		this.tweenInStyle = Tweener.TweenStyle.Drop;
	}	
}
