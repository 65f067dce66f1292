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
	}
}
