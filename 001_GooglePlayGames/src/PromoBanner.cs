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
	{}

	public override void Activate()
	{}
}
