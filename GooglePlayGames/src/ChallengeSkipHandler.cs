/*
 * Lets a player pay to skip a challenge. SetMission hands the mission to the PurchaseButton, keeps
 * the instance the button then holds, and hides the purchase and skip buttons when the cost is
 * zero or less. When the PurchaseButton raises purchaseMade, the handler marks that mission
 * complete, saves it through DataLibrary and swaps the purchase button for the checkmark.
 * SetMission has to run before a purchase can land, because OnPurchaseMade writes to the stored
 * mission.
 */
using UnityEngine;
using Assets.Scripts.UI.Interface;
using Assets.Scripts.UI.Input;
using Assets.Scripts.Events;
using M8;
using Assets.Scripts.Model;
using Assets.Scripts.UI.Popups.WindowData;

/// <summary>
/// Skips a challenge; all currency/gem/purchase logic lives in PurchaseButton
/// </summary>
public class ChallengeSkipHandler : BaseMonoBehaviour
{
    #region Inspector properties

    [SerializeField]
    private F_Button challengeSkipButton;
    [SerializeField]
    private VisualStateButtonDecorator skipButton;
    [SerializeField]
    private GameObject checkmark;
    /// <summary>
    /// The mission object read back from PurchaseButton in SetMission, so marking it complete here
    /// changes the same instance the button holds.
    /// </summary>
    private MissionManager<GeneralMissionManager>.MissionProgress challenge;
    [SerializeField]
    private PurchaseButton purchaseButton;

    #endregion

    #region Initialization

    protected void Awake()
    {
        // Purchases reach this handler only through this event, so it reacts only to purchases
        // this PurchaseButton reports.
        purchaseButton.purchaseMade += OnPurchaseMade;
    }

    #endregion
    #region Interface Callbacks

    /// <summary>
    /// Called after the skip is purchased/applies, adjusts and decorates UI
    /// </summary>
    private void OnPurchaseMade(PurchaseButton button)
    {
        // Completion is set before UpdateMission so that the saved mission already carries the
        // skip.
        challenge.complete = true;
        DataLibrary._Instance.UpdateMission(challenge);
        ShowAsSkipped();
    }

    #endregion

    public void ResetButton()
    {
        purchaseButton.ResetButton();
    }

    private void ShowAsSkipped()
    {
        purchaseButton.TheButtonRoot.SetActive(false);
        checkmark.SetActive(true);
    }

    public void SetMission(MissionManager<GeneralMissionManager>.MissionProgress challengeVal)
    {
        purchaseButton.SetMission(challengeVal);
        // Reads the mission back from the button instead of keeping challengeVal, so both refer to
        // whatever instance the button stored.
        this.challenge = purchaseButton.challenge;
        // A cost of zero or less means there is nothing to buy, so both buttons hide; the
        // checkmark is left as it is.
        if (challenge.cost <= 0)
        {
            purchaseButton.TheButtonRoot.SetActive(false);
            skipButton.gameObject.SetActive(false);
            return;
        }
        // Shown again for a priced mission, since an earlier SetMission for a free one may have
        // hidden them on this same handler.
        purchaseButton.TheButtonRoot.SetActive(true);
        skipButton.gameObject.SetActive(true);
    }
}
