using LitJson;
using UnityEngine;

/// <summary>
/// The string "banner" is the type name that selects this class.
/// </summary>
[PromoType("banner")]
public class PromoBanner : Promo
{
	private string bannerUrl;

	public override void Initialize(JsonData jsonData)
	{
		base.Initialize(jsonData);
		bannerUrl = (string)jsonData["url"];
	}

	/// <summary>
	/// The menus show the image at bannerUrl; no banner is drawn in this build, so it is logged.
	/// </summary>
	public override void Activate()
	{
		Debug.Log("PromoBanner: " + bannerUrl);
		base.Activate();
	}
}
