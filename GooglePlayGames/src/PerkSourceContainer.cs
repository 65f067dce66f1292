/*
 * Shows one source of a perk in the perk list, in owned and unowned text variants, and sets the
 * button decorator's state to match. InitContainer reads only the perk's first source. Its owned
 * amount decides ownership, and the value text is a percent bonus. The name and icon come from the
 * character, consumable or glider that grants the perk. Only owned sources react to clicks,
 * passing the perk to the perk list.
 */
using UnityEngine;

[RequireComponent(typeof(ButtonStateDecorator))]
public class PerkSourceContainer : MonoBehaviour
{
    
    [SerializeField]
    tk2dSprite sourceIcon;
    [SerializeField]
    TextMeshPlus sourceValueOwned;
    [SerializeField]
    LocalizableTextMeshPlus sourceNameOwned;
    [SerializeField]
    TextMeshPlus sourceValueUnowned;
    [SerializeField]
    LocalizableTextMeshPlus sourceNameUnowned;

    ButtonStateDecorator stateDecorator;
    CharacterPerkDefinition sourcePerk;
	bool owned;

    public void InitContainer(CharacterPerkDefinition sourcePerk)
    {
        stateDecorator = GetComponent<ButtonStateDecorator>();
        GetComponent<F_Button>().OnClick += OnClickPerkSource;
        this.sourcePerk = sourcePerk;

		// The perk must have at least one source; only the first is read.
		var source = sourcePerk.sources[0];
		owned = source.amountOwned > 0;

        if (sourcePerk.effect != PerkEffect.Coin)
        {
            AttributeBundle attBundle = sourcePerk.attributes.Get(0);
            // Non-coin perks show the first attribute's value at the perk's level, e.g. a value of
            // 10 shows +10%; coin perks show the first source's adjust instead.
            sourceValueOwned.text = "+" + attBundle.value(sourcePerk.level) + "%";
		sourceValueOwned.color = SPD_Constants.GREENVALUECOLOUR;
            sourceValueUnowned.text = "+" + attBundle.value(sourcePerk.level) + "%";
		sourceValueUnowned.color = SPD_Constants.YELLOWVALUECOLOUR;
        }
        else
        {
            sourceValueOwned.text = "+" + sourcePerk.sources[0].adjust + "%";
		sourceValueOwned.color = SPD_Constants.GREENVALUECOLOUR;
            sourceValueUnowned.text = "+" + sourcePerk.sources[0].adjust + "%";
		sourceValueUnowned.color = SPD_Constants.YELLOWVALUECOLOUR;
        }

        if (sourcePerk.source == PerkAccumulationType.Attribute)
        {
            // HACK Currently we assume perk is always from a character
            CharacterPerkDefinition perk = CharacterPerkDefinition.CreateFromPerkData(null, source.perk);
            sourceNameOwned.text = perk.character.name;
            sourceNameUnowned.text = perk.character.name;
            // The sprite name is the character's icon name with 0 appended.
            sourceIcon.SetSprite(perk.character.iconSpriteBundle, perk.character.icon + "0");
            if (perk.character.gender == Gender.Male)
            {
                stateDecorator.SetState(1);
            }
        }
        else if (sourcePerk.source == PerkAccumulationType.Consumable)
        {
            sourceNameOwned.text = source.consumable.name;
            sourceNameUnowned.text = source.consumable.name;
            sourceIcon.SetSprite(source.consumable.iconSpriteBundle, source.consumable.icon);
        }
        else if (sourcePerk.source == PerkAccumulationType.Glider)
        {
            sourceNameOwned.text = source.glider.name;
            sourceNameUnowned.text = source.glider.name;
            sourceIcon.SetSprite(source.glider.iconBundle, source.glider.icon);
        }
        
		// State 0 for owned, 1 for unowned; this runs after the source branches, so it is the
		// state the container ends in.
		this.stateDecorator.SetState(owned ? 0 : 1);
    }

    void OnClickPerkSource(F_Button button)
    { 
		if (owned) {
        	UIManager.instance.PerkList.ContainerTapped(this.sourcePerk, this);
		}
    }
}
