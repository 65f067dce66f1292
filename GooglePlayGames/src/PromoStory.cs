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
	{
		base.Initialize(jsonData);
		storyId = (string)jsonData["story"];
	}
	
	/// <summary>
	/// Offers the character whose story it is, on the story's locked screen.
	/// </summary>
	public override void Activate()
	{
		GuiManager.OpenPopUp(typeof(CharacterStoryLockedScreen), false, storyId);
		base.Activate();
	}
}
