using LitJson;
using UnityEngine;

/// <summary>
/// The string "story" is the type name that selects this class.
/// </summary>
[PromoType("story")]
public class PromoStory : Promo
{
	private string storyId;

	public override void Initialize(JsonData jsonData)
	{}
	
	public override void Activate()
	{}
}
