/*
 * Draws a character's upgrade progress as a sliced fill bar, a preview bar and pip rows, with a
 * purchase button for the next upgrade level. Selection events set charDef and charType, then call
 * Init. Init sizes the background from the two anchors, reads the upgrade level from save data,
 * and picks the label and purchase definition by type. It then swaps containers when the level is
 * maxed, converts the level into a fill width, and lets the three F_Sort objects decide which pips
 * show. Preview events only flip showPreview, resize the preview bar and hide preview pips.
 * Listeners and button hooks are added in Start and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class CharacterUpgradeBar : BaseMonoBehaviour, F_EventListener
{
	#region properties
	#endregion
	
	#region constants
	/// <summary>
	/// Subtracted from the background width before a fill is scaled onto it, so a full fill stops
	/// this far short of the background's width.
	/// </summary>
	private const float BAR_BG_MARGIN = 6;
	/// <summary>
	/// Multiplier shared by the fill width formulas in Init and RefreshBarWidth.
	/// </summary>
	private const float PIXELS_PER_METER = 20;
	private const float LERP_TIME = 0.2f;
	#endregion
	
	#region members
	/// <summary>
	/// Read by Init to choose the preview bar width; the preview events flip it, so a later Init
	/// keeps whichever preview state was last sent.
	/// </summary>
	[SerializeField]
	private bool showPreview = false;
	
	[SerializeField]
	private List<GameObject> upgradeContainers;
	
	[SerializeField]
	private List<GameObject> maxedContainers;
	
	[SerializeField]
	private List<GameObject> activeContainers;
	
	[SerializeField]
	private Transform barLeftAnchor;
	
	[SerializeField]
	private Transform barRightAnchor;
	
	[SerializeField]
	private tk2dSlicedSprite barBackground;	
	
	[SerializeField]
	private tk2dSlicedSprite barOn;
	
	[SerializeField]
	private tk2dSlicedSprite barPreview;
	
	[SerializeField]
	private TextMeshPlus progressText;
	
	[SerializeField]
	private Transform offContainer;
	
	[SerializeField]
	private F_Sort onPipsSort;
	
	[SerializeField]
	private F_Sort offPipsSort;
	
	[SerializeField]
	private F_Sort previewPipsSort;
	
	[SerializeField]
	private List<GameObject> onPips;

	[SerializeField]
	private List<GameObject> offPips; 
	
	[SerializeField]
	private List<GameObject> previewPips; 
	
	[SerializeField]
	private F_Button upgradeButton;
	
	[SerializeField]
	private PurchaseButton upgradePurchaseButton;
	
	[SerializeField]
	private F_AnimatorGroup animGroup;

	/// <summary>
	/// Set by the selection handlers before Init runs; charType picks the label text, the upgrade
	/// table and the popup type.
	/// </summary>
	public CharacterDefinition charDef;
	public CharacterData.CharacterType charType;
	#endregion
	
	#region properties
	#endregion
	
	#region constants
	#endregion
	
	#region members
	private bool hasInitialized = false;
	private float fullBarLength;
	#endregion
	
	#region Monobehaviour
	private void Start()
	{	
		F_EventManager.AddListener(DashConstants.CHARACTER_SELECTED, RiderSelected);
		F_EventManager.AddListener(DashConstants.GLIDER_SELECTED, GliderSelected);
		F_EventManager.AddListener(CharacterAttributeBar.SHOW_CHARACTER_UPGRADE_PREVIEW, ShowPreview);
		F_EventManager.AddListener(CharacterAttributeBar.HIDE_CHARACTER_UPGRADE_PREVIEW, HidePreview);
		
		// The button hooks are removed in OnDestroy, alongside the event listeners.
		upgradeButton.onClickDelegate += OnUpgradeClick;
		upgradePurchaseButton.OnSuccess += OnPurchaseUpgrade;
	}
	
	private void OnDestroy()
	{
		F_EventManager.RemoveAllEvents(this);
		
		upgradeButton.onClickDelegate -= OnUpgradeClick;
		upgradePurchaseButton.OnSuccess -= OnPurchaseUpgrade;
	}
	#endregion

	#region public
	public void Init()
	{				
		tk2dSprite bg = barBackground.GetComponent<tk2dSprite>();
		tk2dSprite fg = barOn.GetComponent<tk2dSprite>();
		// Background width is the local x distance between the anchors: anchors at 0 and 206 give
		// 206, which also places offContainer at the right end.
		float bgWidth = barRightAnchor.localPosition.x - barLeftAnchor.localPosition.x;
		
		// position offset
		offContainer.localPosition = new Vector3(bgWidth, 0, 0);
		// size
		barBackground.dimensions = new Vector2(bgWidth, barBackground.dimensions.y);

		float fgWidth = 0;
		// When the two products are multiplied out, the fg world height cancels in the width
		// formula below.
		float unitScale = (bg.scale.x / bg.GetWorldHeight()) * (fg.scale.x / fg.GetWorldHeight()); // unit conversion from scene to world to pixel
		int selectedCharacterId = charDef.characterId;
		int currentLevel = DashApplication.saveData.GetCharacterUpgradeLevel(selectedCharacterId);
		
		string st;
		
		switch(charType)
		{
			case CharacterData.CharacterType.Glider:
			{
				st = Localize.Get("TXT_UPGRADE_LEVEL_GL") + " ";
				upgradeButton.gameObject.SetActive(false);
				upgradePurchaseButton.gameObject.SetActive(true);
				// The purchase button is handed the definition for the next level, currentLevel +
				// 1, from the glider table indexed by this character's id; the rider case uses the
				// rider table the same way.
				upgradePurchaseButton.Init(DashApplication.characterUpgradeData.glider[selectedCharacterId].definitions[currentLevel + 1],true);
			}
			break;
				
			case CharacterData.CharacterType.Rider:
			{
				st = Localize.Get("TXT_UPGRADE_LEVEL_RI") + " ";
				upgradeButton.gameObject.SetActive(false);
				upgradePurchaseButton.gameObject.SetActive(true);
				upgradePurchaseButton.Init(DashApplication.characterUpgradeData.rider[selectedCharacterId].definitions[currentLevel + 1],true);
			}
			break;
			
			// Any type other than Glider or Rider gets no label and hides both buttons.
			default:
			{
				st = "";
				upgradeButton.gameObject.SetActive(false);
				upgradePurchaseButton.gameObject.SetActive(false);				
			}
			break;
		}
		
		// The label is followed by the raw level number: level 3 shows the localized text, a
		// space, then 3.
		progressText.Text = st + currentLevel;
		
		// A maxed level hides both buttons again after the switch turned the purchase button on,
		// and swaps to the maxed containers.
		bool isMaxed = (currentLevel == DashApplication.GetMaxCharacterUpgradeLevel(selectedCharacterId));
		
		if(isMaxed)
		{
			st = Localize.Get("TXT_MAXED");
			upgradeButton.gameObject.SetActive(false);
			upgradePurchaseButton.gameObject.SetActive(false);
		}		

		SetupContainers(true, isMaxed);

		// This works out to fg.scale.x squared, times bg.scale.x over bg's world height, times 20,
		// times (currentLevel + 1). With every scale and height at 1 and level 2, that is 60. A
		// zero fg.scale.x gives 1 instead of 0, so the bar keeps a small width.
		fgWidth = fg.GetWorldHeight() * fg.scale.x * unitScale * PIXELS_PER_METER * (currentLevel + 1) + ( (fg.scale.x == 0) ? 1 : 0);
		// Rescales onto the background less its margin: with bgWidth 206, a width of 60 becomes
		// 200 × 60 / 206, about 58.3.
		fgWidth = (bgWidth - BAR_BG_MARGIN) * (fgWidth / bgWidth);

		barOn.dimensions = new Vector2(fgWidth, barOn.dimensions.y);
		
		// Passing (2, 1) makes the preview span the whole anchor distance, and (0, 1) collapses
		// it; see RefreshBarWidth.
		if(showPreview)
		{
			RefreshBarWidth(barPreview, 2, 1, false);
		}
		else
		{
			RefreshBarWidth(barPreview, 0, 1, false);
		}
		
		fullBarLength = barRightAnchor.localPosition.x - barLeftAnchor.localPosition.x - BAR_BG_MARGIN;

		// The sorts are reset first because RefreshShownPips below decides visibility only from
		// their IsShown and IsTopPip answers.
		onPipsSort.Clear();
		offPipsSort.Clear(currentLevel + 1);
		previewPipsSort.Init(currentLevel + 1, 2);

		RefreshShownPips(onPips, currentLevel + 1, -1, onPipsSort, false);
		// Off pips use top-pip mode, so only the pip the sort reports as top is shown; on and
		// preview pips show every index the sort reports as shown.
		RefreshShownPips(offPips, currentLevel + 1, -1, offPipsSort, true);
		RefreshShownPips(previewPips, 0, -1, previewPipsSort, false);
	}
	#endregion

	#region private
	/// <summary>
	/// Init is the only caller and always passes isActive true, so only isMaxed changes the upgrade
	/// and maxed containers.
	/// </summary>
	private void SetupContainers(bool isActive, bool isMaxed)
	{
		for(int i = 0; i < upgradeContainers.Count; i++)
		{
			upgradeContainers[i].SetActive(!isMaxed);			
		}
		
		for(int i = 0; i < maxedContainers.Count; i++)
		{
			maxedContainers[i].SetActive(isMaxed);			
		}
		
		for(int i = 0; i < activeContainers.Count; i++)
		{
			activeContainers[i].SetActive(isActive);			
		}
	}
	
	// Bar backgrounds and normal bars are rendered differently
	private void RefreshBarWidth(tk2dSlicedSprite fillBar, int numShown, int maxShown, bool isBackground)
	{
		// convert to world units then to pixels
		Vector2 scale = (barRightAnchor.localPosition - barLeftAnchor.localPosition) /  (float) maxShown * Mathf.Max(numShown - 1, 0);
		tk2dSprite bg = barBackground.GetComponent<tk2dSprite>();
		tk2dSprite fg = barOn.GetComponent<tk2dSprite>();

		// scale.x is the anchor distance divided by maxShown, times max(numShown - 1, 0). With
		// anchors 206 apart, (2, 1) gives 206, while (1, 1) and (0, 1) both give 0.
		if(isBackground)
		{
			fillBar.dimensions = new Vector2(scale.x, fillBar.dimensions.y);
		}
		else
		{
			float bgWidth = barBackground.dimensions.x;
			float unitScale = (bg.scale.x / bg.GetWorldHeight()) * (fg.scale.x / fg.GetWorldHeight()); // unit conversion from scene to world to pixel	

			// Uses the same conversion as Init's fill, with scale.x in place of fg.scale.x ×
			// (currentLevel + 1). The background width comes from barBackground.dimensions, which
			// Init sets, so calling this before Init uses whatever width the sprite had.
			float fgWidth =  fg.GetWorldHeight() * scale.x * unitScale * PIXELS_PER_METER + ( (fg.scale.x == 0) ? 1 : 0);
			fgWidth = (bgWidth - BAR_BG_MARGIN) * (fgWidth / bgWidth);
			fillBar.dimensions = new Vector2(fgWidth, fillBar.dimensions.y);
		}
	}
	
	/// <summary>
	/// Each pip's visibility comes from the sort object for its index, in either all-shown or
	/// top-only mode.
	/// </summary>
	private void RefreshShownPips(List<GameObject> pips, int numShown, int maxShown, F_Sort sort, bool showTopPipOnly)
	{
		for(int i = 0; i < pips.Count; i++)
		{
			if(!showTopPipOnly && sort.IsShown(i))
			{
				pips[i].SetActive(true);
			}			
			else if(showTopPipOnly && sort.IsTopPip(i))
			{
				pips[i].SetActive(true);
			}
			else
			{
				pips[i].SetActive(false);
			}
		}	
	}
	
	/// <summary>
	/// Unlike CharacterAttributeBar, this has no selection check: every upgrade bar widens its
	/// preview on the event.
	/// </summary>
	private void ShowPreview(EventParamsInfo epi)
	{
		showPreview = true;	
		RefreshBarWidth(barPreview, 2, 1, false);
	}
	
	/// <summary>
	/// Hiding also switches off the preview pips, which the show path never turns on here.
	/// </summary>
	private void HidePreview(EventParamsInfo epi)
	{
		showPreview = false;
		RefreshBarWidth(barPreview, 0, 1, false);
		HidePreviewPips();
	}
	
	private void HidePreviewPips()
	{
		foreach( GameObject go in previewPips)
		{
			go.SetActive(false);
		}
	}
	
	private void RiderSelected(EventParamsInfo epi)
	{
		// A selection event without "characterDefinition" data is ignored, leaving type,
		// definition and display unchanged.
		if(epi.ContainsData("characterDefinition"))
		{
			charType = CharacterData.CharacterType.Rider;
			charDef = epi.GetData<CharacterDefinition>("characterDefinition");
			Init();
		}
	}
	
	private void GliderSelected(EventParamsInfo epi)
	{
		if(epi.ContainsData("characterDefinition"))
		{
			charType = CharacterData.CharacterType.Glider;
			charDef = epi.GetData<CharacterDefinition>("characterDefinition");
			Init();
		}
	}	
	
	/// <summary>
	/// Opens the upgrade popup for the current character id and type; any other type does nothing.
	/// </summary>
	private void OnUpgradeClick(F_Button button)
	{
		switch(charType)
		{
			case CharacterData.CharacterType.Glider:
			{
				PopUp_UpgradeCharacter upgradeWindow = (PopUp_UpgradeCharacter) PopUpManager.AddPopUp(PopupType.UPGRADE_CHARACTER);
				upgradeWindow.Init(charDef.characterId, CharacterData.CharacterType.Glider);
			}
			break;
				
			case CharacterData.CharacterType.Rider:
			{
				PopUp_UpgradeCharacter upgradeWindow = (PopUp_UpgradeCharacter) PopUpManager.AddPopUp(PopupType.UPGRADE_CHARACTER);
				upgradeWindow.Init(charDef.characterId, CharacterData.CharacterType.Rider);
			}
			break;
		}
	}
	
	private void OnPurchaseUpgrade(PurchaseButton button)
	{
		switch(charType)
		{
			case CharacterData.CharacterType.Glider:
			{
			}
			break;
				
			case CharacterData.CharacterType.Rider:
			{
			}
			break;
		}
	}	
	#endregion
	
	#region callbacks
	#endregion
}
