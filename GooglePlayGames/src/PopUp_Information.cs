/// <summary>
/// Information window: the support e-mail, the game version and, on a re-skinned build, one more
/// line.
/// </summary>
public class PopUp_Information : PopUpGOAbstract
{
	public void SetString(string supportEmail, string version, string extraLine = null)
	{
		SetData(supportEmail, version, extraLine);
	}
}
