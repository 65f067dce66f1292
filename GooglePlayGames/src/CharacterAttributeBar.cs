/*
 * Shows one character attribute as rows of pips, and keeps the shared attribute data in step with
 * which character is selected. Init finds the attribute's definition in characterDefinition and
 * reads the base, preview and perk levels from save data. Depending on selection, it then adds
 * those levels to DashApplication.characterAttributeData or removes them, switches each pip list
 * on or off by index, and sets the localized description. Character and glider selection events
 * rerun Init. The show and hide preview events only move the animator group between its "preview"
 * and "noPreview" states.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class CharacterAttributeBar : BaseMonoBehaviour, F_EventListener
{
	#region properties
	#endregion
	
	#region constants
	/// <summary>
	/// CharacterUpgradeBar subscribes to these same two constants, so one event sent through
	/// F_EventManager toggles the preview on both kinds of bar at once.
	/// </summary>
	public const string SHOW_CHARACTER_UPGRADE_PREVIEW = "showCharacterUpgradePreview";
	public const string HIDE_CHARACTER_UPGRADE_PREVIEW = "hideCharacterUpgradePreview";
	#endregion
	
	#region members
	/// <summary>
	/// Only ShowPreview checks this flag; HidePreview always plays "noPreview".
	/// </summary>
	[SerializeField]
	private bool showPreview = false;
	
	[SerializeField]
	private CharacterAttributeType attributeType;	
	
	[SerializeField]
	private List<GameObject> onPips;

	[SerializeField]
	private List<GameObject> offPips; 
	
	[SerializeField]
	private List<GameObject> previewPips; 
	
	[SerializeField]
	private List<GameObject> perkPips; 
	
	[SerializeField]
	private F_AnimatorGroup animGroup;

	[SerializeField]
	private string descriptionID;
	
	[SerializeField]
	private TextMeshPlus descriptionMesh;
	
	[SerializeField]
	private TextMeshPlus descriptionPreviewMesh;
	
	/// <summary>
	/// Must be set before Init or a selection event runs; Init logs an error and returns without
	/// touching any pip when it is null.
	/// </summary>
	public CharacterDefinition characterDefinition;
	#endregion
	
	#region properties
	#endregion
	
	#region constants
	#endregion

	#region members
	private bool hasInitialized = false;
	#endregion
	
	#region Monobehaviour
	private void Start()
	{	
		// Listeners are registered in Start, and OnDestroy's RemoveAllEvents(this) drops all four
		// at once.
		F_EventManager.AddListener(DashConstants.CHARACTER_SELECTED, RiderSelected);
		F_EventManager.AddListener(DashConstants.GLIDER_SELECTED, GliderSelected);
		F_EventManager.AddListener(CharacterAttributeBar.SHOW_CHARACTER_UPGRADE_PREVIEW, ShowPreview);
		F_EventManager.AddListener(CharacterAttributeBar.HIDE_CHARACTER_UPGRADE_PREVIEW, HidePreview);
	}
	
	private void OnDestroy()
	{
		F_EventManager.RemoveAllEvents(this);
	}
	#endregion

	#region public
	public void Init()
	{
		if(characterDefinition == null)
		{
			Logging.LogError("CharacterAttributeBar () - [characterDefinition] is null");
			return;
		}
				
		// lookup proper data
		CharacterAttributeDefinition definition = null;
		// Takes the first attribute entry whose type matches; any later entry of the same type is
		// ignored.
		for(int i = 0; i < characterDefinition.attributes.Count; i++)
		{
			if(attributeType == characterDefinition.attributes[i].characterAttributeType)
			{
				definition = characterDefinition.attributes[i];
				break;
			}
		}
		

		if(definition == null)
		{
			Logging.LogError("CharacterAttributeBar () - could not find definition for attributeType:" + attributeType.ToString() + "in characterDefinition:" + characterDefinition);
			return;
		}		
		
		bool selected = (DashApplication.saveData.selectedCharacter == definition.characterId);
		// Only the three Bast attribute types can be perked; every other type leaves perked false
		// whatever the save says.
		bool perked = (attributeType == CharacterAttributeType.BastDistanceTraced 
			|| attributeType == CharacterAttributeType.BastSpeed 
			|| attributeType == CharacterAttributeType.BastCoins) ? DashApplication.saveData.IsCharacterPerked(characterDefinition.characterId) : false;
		
		bool updated;
		// show pips
		int level = DashApplication.saveData.GetCharacterAttributeLevel(definition.characterId, attributeType);
		int previewLevel = DashApplication.saveData.GetPreviewCharacterAttributeLevel(definition.characterId, attributeType);
		// The perk level is capped by the base level: a level 4 attribute with a highest perk
		// level of 2 gives 2, and a level 1 attribute gives 1.
		int perkLevel = Mathf.Min(level, DashApplication.saveData.GetCharacterPerkHighestAttributeLevel());
		
		// redo perks
		if(selected)
		{
			// A selected character adds its base level, plus the perk level twice when perked. An
			// unselected one removes the same three entries in the else branch.
			DashApplication.characterAttributeData.AddDefinition(attributeType, level, selected);
				
			if(perked)
			{
				DashApplication.characterAttributeData.AddDefinition(attributeType, perkLevel, selected);
				DashApplication.characterAttributeData.AddDefinition(attributeType, perkLevel, selected);
			}
		}
		else
		{			
			updated = DashApplication.characterAttributeData.RemoveDefinition(attributeType,  level);
			
			if(perked)
			{
				updated &= DashApplication.characterAttributeData.RemoveDefinition(attributeType, perkLevel);
				updated &= DashApplication.characterAttributeData.RemoveDefinition(attributeType, perkLevel);
			}
		}			
		
		
		// turn on pips
		for(int i = 0; i < onPips.Count; i++)
		{
			// With level 2 and selected, on pips 0 and 1 show; an unselected character shows no on
			// pips at all.
			onPips[i].SetActive(i < level && selected);			
		}
		
		for(int i = 0; i < perkPips.Count; i++)
		{
			perkPips[i].SetActive(i < level && perked && selected);			
		}
		
		// turn off pips
		for(int i = 0; i < offPips.Count; i++)
		{
			// Off pips ignore selection: with maxLevel 5 and level 2, pips 0 to 2 show for any
			// character.
			offPips[i].SetActive(i < definition.maxLevel - level);
		}
		
		// turn on preview pips
		for(int i = 0; i < previewPips.Count; i++)
		{
			// Shows the gap between preview and base level: previewLevel 3 over level 2 lights
			// only pip 0, and equal levels light none.
			previewPips[i].SetActive(i < previewLevel - level && selected);			
		}
		
		// Every Init returns the animator to "noPreview", so a refresh drops the preview until the
		// next show event.
		HidePreview(null);

		descriptionMesh.Text = Localize.Get(descriptionID);	
	}
	#endregion

	#region private
	private void HidePreviewPips()
	{
		// turn off preview pips
		for(int i = 0; i < previewPips.Count; i++)
		{
			previewPips[i].SetActive(false);
		}	
		
		// turn off perk pips
		for(int i = 0; i < perkPips.Count; i++)
		{
			perkPips[i].SetActive(false);
		}	
	}
	
	private void HidePerkPips()
	{
		// turn off perk pips
		for(int i = 0; i < perkPips.Count; i++)
		{
			perkPips[i].SetActive(false);
		}
	}
	
	private void ShowPreview(EventParamsInfo epi)
	{
		// Only the bar whose character is the selected one animates; the others ignore the event.
		if(showPreview && DashApplication.saveData.selectedCharacter == characterDefinition.characterId)
		{
			animGroup.Animate("preview");			
		}
	}
	
	private void HidePreview(EventParamsInfo epi)
	{
		animGroup.Animate("noPreview");
	}
	
	private void RiderSelected(EventParamsInfo epi)
	{
		// Event parameters are not read; Init rebuilds from the characterDefinition already
		// assigned and from save data.
		Init();
	}
	
	private void GliderSelected(EventParamsInfo epi)
	{
		Init();
	}	
	#endregion
	
	#region callbacks
	#endregion
}
