public class ChallengePopup : PopUpAbstract
{
	string setId;
	string titleId;
	
	/// <summary>
	/// Pop-up wrapper for a challenge; it only supplies pop-up settings through SetPopUpSettings.
	/// </summary>
	public ChallengePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
