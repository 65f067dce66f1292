/// <summary>
/// The player's Facebook details: the Facebook id, empty until the player signs in.
/// </summary>
public class FacebookInfo
{
	public string FacebookID = "";
}
