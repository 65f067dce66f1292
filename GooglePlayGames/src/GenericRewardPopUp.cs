/*
 * Opens the GenericRewardScreen popup and hands it, through SetData, the reward list and title
 * localization key it was built with.
 */
using App42.ServiceApi.Game;
using System.Collections.Generic;

public class GenericRewardPopUp : PopUpAbstract
{
    private List<Reward> rewards;
    private string titleID;
	private int rank;

	public GenericRewardPopUp(List<Reward> rewards, string titleID) : base("GenericRewardScreen", "2fb5")
    {
        this.rewards = rewards;
        this.titleID = titleID;
    }

    protected override void SetPopUpSettings ()
    {
        this.popUp.SetData( rewards, titleID );
    }
}
