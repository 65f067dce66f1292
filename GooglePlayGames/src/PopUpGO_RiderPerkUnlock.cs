/*
 * Shows a perk unlock. From the CharacterType in parameters[0] it takes that type's current
 * character as a rider and shows its portrait, its perk icon, a fixed reward title and the perk
 * description.
 */
using UnityEngine;

public class PopUpGO_RiderPerkUnlock : PopUpGOAbstract
{
	private CharacterData charData;
    [SerializeField]
	private LocalizableTextMeshPlus title;
    [SerializeField]
	private TextMeshPlus    perkDescrition;
    [SerializeField]
    private tk2dSpriteFromTexture characterImage = null;
    [SerializeField]
	private tk2dSpriteFromTexture perkIcon;
    private RiderDefinition characterDef;
    CharacterData.CharacterType type;

	public override void CreatePopUpWindow (params object[] parameters)
	{
	    SetupPopup();
    }

    private void SetupPopup()
	{
		type          = (CharacterData.CharacterType)parameters[0];
        charData      = CharacterDataManager.GetInstance().GetData(type);
		
		// parameters[0] has to name a type whose current character is a RiderDefinition, since the
		// art lookups that follow read rider fields.
		characterDef = charData.CurrentCharacter() as RiderDefinition;
        characterImage.Load(CharacterLoader.RIDER_ART_PREFIX + characterDef.HighResIcon);
		perkIcon.Load(CharacterPerkManager.PERK_ICON_PATH + ((RiderDefinition)characterDef).PerkIcon);
        title.SetText("mis_reward");
        perkDescrition.Text = charData.CurrentCharacter().PerkDescription;
	}
	
	void OnDestroy()
	{
		base.OnDestroy();
	}
	
    protected override void ExitPanel(string[] parameters)
    {
	    if (_exitCallback != null)
		{
	        _exitCallback(parameters);
		}
    }
}
