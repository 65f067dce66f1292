/// <summary>
/// What the Facebook dock button offers: the dock once the player is logged in to Facebook, the
/// login while not.
/// </summary>
public static class FacebookLoginCheck
{
	public static bool DockCheck()
	{
		return FacebookManager.Instance.User != null;
	}

	public static bool CanClick()
	{
		return FacebookManager.Instance.User != null;
	}

	public static bool Icon()
	{
		return FacebookManager.Instance.User == null;
	}
}
