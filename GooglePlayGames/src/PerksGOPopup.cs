using UnityEngine;

/// <summary>
/// The perks window that PerksPopup opens: the rider's picture, and the perk it opens on with its
/// icon and description. parameters[0] is the rider's id, parameters[1] the perk to open on.
/// </summary>
public class PerksGOPopup : PopUpGOAbstract
{
	[SerializeField]
	private LocalizableTextMeshPlus title;
	[SerializeField]
	private TextMeshPlus perkDescription;
	[SerializeField]
	private tk2dSpriteFromTexture characterImage;
	[SerializeField]
	private tk2dSpriteFromTexture perkIcon;
	[SerializeField]
	private F_Button closeButton;

	public override void CreatePopUpWindow(params object[] parameters)
	{
		RiderDefinition rider = CharacterDataManager.GetInstance().GetRider((string)parameters[0]);
		title.SetText("PerkName." + parameters[1]);
		characterImage.Load(CharacterLoader.RIDER_ART_PREFIX + rider.HighResIcon);
		perkIcon.Load(CharacterPerkManager.PERK_ICON_PATH + rider.PerkIcon);
		perkDescription.Text = rider.PerkDescription;
		closeButton.OnClick += delegate(F_Button button) { Exit(); };
	}
}
