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
	
	/// <summary>
	/// parameters[0] is the rider's id, whose story is locked until the rider is owned.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		characterName = (string)parameters[0];
		titleText.SetTerm(characterName);
		titleTextDropShadow.SetTerm(characterName);
		missionText.SetTerm(string.Format(CHARACTER_UNLOCK_TEXT_FORMAT, characterName));
		characterBust.SetSprite(string.Format(CHARACTER_BUST_NAME_FORMAT, characterName));
		FillPurchaseButton(characterName);
	}
	
	/// <summary>
	/// An owned rider can be equipped; any other is bought at its catalogue price.
	/// </summary>
	private void FillPurchaseButton(string characterId)
	{
		CharacterDefinition definition = DashApplication.gameData.Riders[characterId];
		bool owned = DashApplication.saveData.ownedCharactersArray[definition.characterId + DashApplication.gameData.Riders.Count] == PersistentDataManager.TRUE;
		purchaseButtonRoot.SetActive(!owned);
		equipButton.gameObject.SetActive(owned);
		if (!owned)
		{
			purchaseButton.SetCost(PriceCatalogue.GetRiderPrice(characterId));
			purchaseButton.OnSuccess = OnPurchaseCostume;
		}
	}
	
	/// <summary>
	/// The price has been paid: the rider is owned, saved, and equipped.
	/// </summary>
	private void OnPurchaseCostume(PurchaseButton button)
	{
		DashApplication.saveData.UnlockRider(characterName);
		PersistentDataManager.Save();
		FillPurchaseButton(characterName);
		OnSelect();
	}
	
	/// <summary>
	/// Rides the rider from now on, then closes.
	/// </summary>
	private void OnSelect()
	{
		DashApplication.saveData.ChangeRider(characterName, true);
		CharacterDataManager.GetInstance().GetTeamData().SelectCharacter(characterName);
		EventManager.Instance.PostEvent(DashConstants.CHARACTER_SELECTED, EventAction.FireAndForget, new EventParamsInfo(characterName).Add("characterDefinition", DashApplication.gameData.Riders[characterName]));
		ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
	}

	protected override void ExitPanel(string[] parameters)
	{
		if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}
	
	// Use this for initialization
	private void Start()
	{
		AddButtonListeners();
	}
	
	private void AddButtonListeners()
	{
		closeButton.OnClick += OnCloseButton;
		equipButton.OnClick += OnEquipButton;
	}
	
	private void OnCloseButton(F_Button button)
	{
		ExitPanel(new string[] { ExitButtonResult.BACK.ToString() });
	}
	
	private void OnEquipButton(F_Button button)
	{
		OnSelect();
	}
}
