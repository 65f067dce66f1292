/*
 * Runs the out-of-rentals pop-up. It shows the rider or glider icon and offers a rental through an
 * ad button when ads are ready, or through the purchase button. Both routes end in
 * GrantRentedCharacter, which gives one rental through the character's data. AD_NOT_READY swaps in
 * the unavailable button, AD_STARTED and AD_CLOSED lock and unlock the buttons, and OnDestroy
 * removes those listeners.
 */
using UnityEngine;

public class PopUpGO_OutOfRentals : PopUpGOAbstract
{						
	public const string GLIDER_PATH = "Art/Rewards/";
	public const string RIDER_PATH  = "Art/CharacterBusts/";

	[SerializeField] private tk2dSpriteFromTexture rentedIcon;
	private   string       characterId;
	private   CharacterData.CharacterType    type;
	private   CharacterDefinition currentCharacterDefinition;
    [SerializeField] private F_Button           availableRoot   = null;
    [SerializeField] private F_Button           unavailableRoot = null;
	[SerializeField] private PurchaseButton     purchaseButton  = null;
	[SerializeField] private F_Button           cancelButton    = null;
	[SerializeField] private GameObject         foregroundBlocker = null;
	
	public override void CreatePopUpWindow (params object[] parameters)
	{
        SetupPopup();
        RegisterListeners();
    }
	
    private void SetupPopup()
    {
        // parameters[0] is the CharacterType and parameters[1] the character id, the reverse of
        // the order PopUpGO_OutOfCharge uses.
        this.type     = (CharacterData.CharacterType)parameters[0];
        characterId   = (string)parameters[1];

		CharacterData charData = CharacterDataManager.GetInstance().GetData(this.type);		
		// ATHLETE loads the rider's HighResIcon from the bust folder; every other type is read as
		// a glider and loads its Asset from the rewards folder.
		if (type == CharacterData.CharacterType.ATHLETE)
		{
			currentCharacterDefinition = CharacterDataManager.GetInstance().GetRider(characterId);
			rentedIcon.Load(RIDER_PATH + ((RiderDefinition)currentCharacterDefinition).HighResIcon);
		}
		else
		{
			currentCharacterDefinition = CharacterDataManager.GetInstance().GetGlider(characterId);
			rentedIcon.Load(GLIDER_PATH + ((GliderDefinition)currentCharacterDefinition).Asset);
		}
		
        SetupButtons();
    }

    private void RegisterListeners()
    {
        EventManager.GetInstance().AddListener(EventId.AD_NOT_READY, "PopUpGO_OutOfRentals.AD_NOT_READY", OnRentalFailed);

        EventManager.GetInstance().AddListener(EventId.AD_STARTED, "PopUpGO_OutOfRentals.AD_STARTED", OnAdStateChange);
        EventManager.GetInstance().AddListener(EventId.AD_CLOSED,  "PopUpGO_OutOfRentals.AD_CLOSED",  OnAdStateChange);
    }

    private void SetupButtons()
    {
        if (AdManager.GetInstance().IsReady())
        {
            availableRoot.gameObject.SetActive(true);
            unavailableRoot.gameObject.SetActive(false);

            // The ad-rental click is hooked only when an ad was ready at setup.
            availableRoot.OnClick = OnRentCharacter;
        }
        else
        {
            availableRoot.gameObject.SetActive(false);
            unavailableRoot.gameObject.SetActive(true);
        }

        purchaseButton.SetOnPurchaseSuccess(OnRentalPurchase);
    }

    private void OnRentalFailed()
    {
        availableRoot.gameObject.SetActive(false);
        unavailableRoot.gameObject.SetActive(true);
    }

    private void OnRentalPurchase(PurchaseButton button)
    {
        GrantRentedCharacter();
    }

    /// <summary>
    /// Gives a single rental; the window does not exit here.
    /// </summary>
    private void GrantRentedCharacter()
    {
        //This will drop down into a rental reward popup
		CharacterDataManager.GetInstance().GetData(type).GiveRental(characterId, 1);
    }

    private void OnRentCharacter(F_Button button)
    {
        GrantRentedCharacter();
    }

    protected override void ExitPanel(string[] parameters)
    {
        if (_exitCallback != null)
        {
            _exitCallback(parameters);
        }
    }

    void OnDestroy()
    {
        EventManager.GetInstance().RemoveListener(EventId.AD_NOT_READY, OnRentalFailed);

        EventManager.GetInstance().RemoveListener(EventId.AD_STARTED, OnAdStateChange);
        EventManager.GetInstance().RemoveListener(EventId.AD_CLOSED,  OnAdStateChange);
    }


    /// <summary>
    /// AD_STARTED disables the rent, cancel and purchase buttons; any other event routed here
    /// enables them.
    /// </summary>
    private void OnAdStateChange(EventParamsInfo epi)
    {
        bool isAdShowing = (EventId)epi.Type == EventId.AD_STARTED;

        availableRoot.SetIsEnabled(!isAdShowing);
        cancelButton.SetIsEnabled(!isAdShowing);
        purchaseButton.SetIsEnabled(!isAdShowing);
    }

}
