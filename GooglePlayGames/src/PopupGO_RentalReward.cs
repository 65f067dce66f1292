/*
 * Shows a rental reward. parameters[0] is the CharacterType and parameters[1] the character id. It
 * looks the character up in that type's data and shows it as a rider (bust, uses-remaining text
 * and name) or as a glider (icon and name), then exits as OK when claimed.
 */
using UnityEngine;

public class PopupGO_RentalReward : PopUpGOAbstract
{						
	public const string GLIDER_PATH = "Art/Rewards/";
	public const string RIDER_PATH  = "Art/CharacterBusts/";
	public const string RIDER_USES_LOC = "ui_uses_remaining";

	[SerializeField] private tk2dSpriteFromTexture rewardIcon;
	[SerializeField] private LocalizableTextMeshPlus rewardText;
	[SerializeField] private LocalizableTextMeshPlus riderName;

	private string           characterId;
	private CharacterData.CharacterType    type;
	
	[SerializeField] private F_Button    claimButton       = null;
	
	private CharacterDefinition characterDef;
	
	public override void CreatePopUpWindow (params object[] parameters)
	{
        SetupPopup();
    }
	
	private void SetupPopup()
    {		
        type           = (CharacterData.CharacterType) parameters[0];

        characterId        = (string)parameters[1];
		
		CharacterData charData = CharacterDataManager.GetInstance().GetData(this.type);
		characterDef = charData.GetByID(characterId) as CharacterDefinition;
		// Only ATHLETE takes the rider layout; every other type uses the glider layout.
		if (type == CharacterData.CharacterType.ATHLETE)
		{
			InitAsRider(characterDef);
		}
		else
		{
			InitAsGlider(characterDef);
		}

        // Assigned with =, so it replaces any earlier claim handler.
        claimButton.OnClick = OnClaimClick;
    }
	
	private void InitAsRider(CharacterDefinition characterDef)
	{
        rewardIcon.Load(RIDER_PATH  + characterDef.HighResIcon, LoaderManager.LoaderType.USER);
		// The localized format string is filled with the quantity for one rental, and the result
		// is passed as the key itself. Example: if the format is "{0} uses" and the quantity is 3,
		// the key becomes "3 uses".
		rewardText.SetKeyID(string.Format(Localizer.GetInstance().GetLocalization(RIDER_USES_LOC), characterDef.GetQuantityForRental(1)));
		riderName.SetText(characterDef.NoSpaceName);
		riderName.gameObject.SetActive(true);
	}

    private void InitAsGlider(CharacterDefinition characterDef)
    {
        rewardIcon.Load(characterDef.HighResIcon);
        rewardText.SetText(characterDef.Name);
		riderName.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        claimButton.OnClick = null;
        base.OnDestroy();
    }

    void OnClaimClick(F_Button button)
    {
        // Cleared first so a second tap does nothing.
        claimButton.OnClick = null;
        ExitPanel(new string[]{ExitButtonResult.OK.ToString()});
    }
}
