/// <summary>
/// A glide wing as the player's gear holds it: the current glider, by name.
/// </summary>
public class GlideWing
{
	public string glidewingName
	{
		get { return UserDataManager.Instance.UserData.Gliders.CurrentGlider.ToString(); }
	}
}
