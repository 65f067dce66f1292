using System;
using UnityEngine;

///
/// normal 
///
///When: before buying a piece of equipment or boost
///Information Displayed:
///Perk Name
///Perk Source
///
///Example: Pettifor Goggles (perk name) has Coin Magnetism (Source). 

///
/// special
///
///Brief Description:	Most (almost all) information that can be listed in the EquipmentInfo (aka about) dialog.
///When:	Subsequent to buying a purchased piece of equipment or boost, in an item of story mode, in the equipment details dialog, etc.
///When Displayed:	When the items are unpacked on the inventory screen, in the about dialog while in the Shop screens, when unpacking items in the story screens, or when earning items as part of a progression reward.
///Information Displayed:
///Equipment/Boost Name (title)
///Description in both general and specific terms
///Flavor text (hook from marketing to make it sound cool and desirable, unattainable and/or exclusive)
///All items that provide perks need to provide (which, in my example, would not be flavor text):
///Source of the perk, e.g. Lazy Susan Suspenders might let the user take no damage from ice demons.
///Perk name (localizable, e.g. Edgar Pettigoggles would read Coin Magnetism). In this case, it's just a display outside of the About
///Sources are multiple, but no one item is known to provide two kinds of the same perk, e.g. two sources of data for a single perk
public class PerkInfoDisplay : MonoBehaviour
{
	[SerializeField] tk2dSprite perkIcon;	
	[SerializeField] TextMeshPlus perkValue;

	[SerializeField] tk2dSprite perkOwnedIcon;
	[SerializeField] tk2dSpriteFromTexture perkSourceIcon;
	[SerializeField] LocalizableTextMeshPlus perkSourceName;
	
	private bool 		owned = false;
	
	/// <summary>
	/// A null perkDef fails every 'is' test and takes the last branch. Branch order matters only
	/// for a type that passes more than one check.
	/// </summary>
	public void SetPerkInfo( PerkDefinition perkDef, bool largeIcon = false)
	{
		//based on current perk, configure dislaplay
		//handle non-coin bonus perks
		if( perkDef is XpMultiplierPerkDefinition)
		{
			//also if a purchaseable item, set up as a purchaseable item, when purchased as this appears after purchase
			perkValue.text  = (perkDef as XpMultiplierPerkDefinition).PerkMultiplier.ToString() + "x";
			perkOwnedIcon.SetSprite	( GameArt.instance.iconXP );
			perkSourceIcon.Texture 	( GameArt.instance.iconXP );
			perkSourceName.key     	= "PerkName.Xp";
			perkIcon.SetSprite( GameArt.instance.iconPerkXP );
		}
		else if( perkDef is CashMultiplierPerkDefinition)
		{	
			perkValue.text  = (perkDef as CashMultiplierPerkDefinition).PerkMultiplier.ToString() + "x";
			perkOwnedIcon.SetSprite	( GameArt.instance.iconCash );
			perkSourceIcon.Texture 	( GameArt.instance.iconCash );
			perkSourceName.key     	= "PerkName.Cash";
			perkIcon.SetSprite( GameArt.instance.iconPerkCash );
		}
		else if( perkDef is KudosMultiplierPerkDefinition)
		{
			// The multiplier is shown as a percent, so 0.25 reads "25%". This branch leaves
			// perkIcon's sprite as it was before.
			float pctIncrease = (perkDef as KudosMultiplierPerkDefinition).PerkMultiplier * 100f;
			perkValue.text  = pctIncrease.ToString() + "%";
			perkOwnedIcon.SetSprite	( GameArt.instance.iconKudo );
			perkSourceIcon.Texture 	( GameArt.instance.iconKudo );
			perkSourceName.key     	= "PerkName.KudoBoost";
		}
		//un-owned item, which will initiate the unpacking sequence in the shop, then
		//the post-purchase state
		else
		{
			// Any other perk type, or null, shows a placeholder with no source icon or name key.
			perkValue.text  = "0";
			perkOwnedIcon.SetSprite	( GameArt.instance.availableChestThreeStar );
			perkSourceIcon.Texture 	( null );
			perkSourceName.key     	= "";
			perkIcon.SetSprite( GameArt.instance.xpIcon );
		}	
		//set up the size of the icon
		int iconIndex = largeIcon ? 1 : 0;
		// Runs after every branch, so perkIcon always ends on index 0 or 1 of the collection it
		// holds now; largeIcon selects index 1.
		perkIcon.SetSprite( perkIcon.spriteCollection, iconIndex );
	}	
}
