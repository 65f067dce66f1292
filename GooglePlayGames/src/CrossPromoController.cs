using UnityEngine;

/// <summary>
/// The app cross-promoted in the player's shares: its share text and image, and whether the
/// promotion has been shared on Twitter or Facebook. No app is promoted in this build, so neither
/// promotion counts as shared.
/// </summary>
public class CrossPromoController
{
	public static readonly CrossPromoController instance = new CrossPromoController();

	public bool isTwitterPromoAlreadyShared()
	{
		return false;
	}

	public bool isFacebookPromoAlreadyShared()
	{
		return false;
	}

	public string getPromotedAppShareText()
	{
		return "";
	}

	public Texture2D getPromotedAppImage()
	{
		return null;
	}
}
