using UnityEngine;

/// <summary>
/// Lock screen for a character's story, with equip, close and purchase buttons.
/// </summary>
public class CharacterStoryLockedScreen : PopUpGOAbstract
{
	/// <summary>
	/// Unlike CharacterBust there is no folder prefix, because characterBust here is a tk2dSprite.
	/// Id "abc" gives "graphic_abcbust".
	/// </summary>
	private const string CHARACTER_BUST_NAME_FORMAT 		= "graphic_{0}bust";
	/// <summary>
	/// Text key built per character; id "abc" gives "sm_abclocked".
	/// </summary>
	private const string CHARACTER_UNLOCK_TEXT_FORMAT 		= "sm_{0}locked";
	
	[SerializeField] private LocalizableTextMeshPlus titleText;
	/// <summary>
	/// Drop shadow for titleText; give it the same text.
	/// </summary>
	[SerializeField] private LocalizableTextMeshPlus titleTextDropShadow;
	[SerializeField] private LocalizableTextMeshPlus missionText;
	[SerializeField] private tk2dSprite characterBust;
	[SerializeField] private GameObject backShadow;
	[SerializeField] private F_Button equipButton;
	[SerializeField] private F_Button closeButton;
	[SerializeField] private GameObject purchaseButtonRoot;
	[SerializeField] private PurchaseButton purchaseButton;
	
	private string characterName;
	
	public CharacterStoryLockedScreen()
	{
	}
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}
	
	private void FillPurchaseButton(string characterId)
	{
	}
	
	private void OnPurchaseCostume(PurchaseButton button)
	{
	}
	
	private void OnSelect()
	{
	}

	protected override void ExitPanel(string[] parameters)
	{
	}
	
	// Use this for initialization
	private void Start()
	{
	}
	
	private void AddButtonListeners()
	{
	}
	
	private void OnCloseButton(F_Button button)
	{
	}
	
	private void OnEquipButton(F_Button button)
	{
	}
}
