/*
 * Runs a continue countdown. A timer bar shrinks from barMaxSize toward barMinSize over barTimeout
 * seconds, and the window exits through the no path when time runs out. Opening resets the timer,
 * shows the player's life crystals and the purchase cost, hooks the purchase events and sends
 * CONTINUE_SCREEN_TOGGLE true; ExitPanel sends it false. A tap on the quit area doubles the
 * countdown speed, and a completed purchase adds timeSpeedupPerClick seconds.
 */
using UnityEngine;

public class PopupGoContinue : PopUpGOAbstract
{
	[SerializeField] private tk2dTextMesh      costText;
	[SerializeField] private tk2dTextMesh      ownedText;
	[SerializeField] private tk2dSlicedSprite  timerBar;
	[SerializeField] private int               barMinSize;
	[SerializeField] private int               barMaxSize;
	[SerializeField] private float             barTimeout;
	[SerializeField] private F_Button          quitArea;
	[SerializeField] private float             timeSpeedupPerClick;
	[SerializeField] private PurchaseButton    purchaseButton;
	
	private float timeRemaining;
	private float timeMultiplier;
	private bool isWaitingForImpulsePurchase;
		
	/// <summary>
	/// The countdown starts full; the player's life crystals show, the purchase continues and a tap
	/// outside runs the time down faster.
	/// </summary>
	public override void CreatePopUpWindow (params object[] parameters)
	{
		timeRemaining = barTimeout;
		timeMultiplier = 1;
		isWaitingForImpulsePurchase = false;
		ownedText.text = "x" + Data.InGame.LifeCrystals;
		costText.text = purchaseButton.consumableCount.ToString();
		quitArea.SetClickDelegate(AccelerateTimeout);
		purchaseButton.purchaseMade += OnPurchaseMade;
		purchaseButton.PurchaseFailedHandler += OnPurchaseFailure;
		F_EventManager.SendEvent(DashFollowCam.CONTINUE_SCREEN_TOGGLE, new ContinueScreenTParamInfo { Value = true });
	}
	
	protected void Update()
	{
		Vector3 localScale = timerBar.transform.localScale;
		// Example: with min 10, max 110, a timeout of 5 and 2.5 s left, the bar's x scale is 60.
		localScale.x = barMinSize + ((barMaxSize - barMinSize) * (timeRemaining / barTimeout));
		timerBar.transform.localScale = localScale;
		
		// The time drops inside the condition, after the bar was drawn from the old value; once
		// below zero the bar snaps to its minimum width and ExitNo runs.
		if ((timeRemaining -= (Time.deltaTime * timeMultiplier)) < 0)
		{
			timerBar.transform.localScale = new Vector3(barMinSize, timerBar.transform.localScale.y, timerBar.transform.localScale.z);
			ExitNo();
		}
	}

    private void PollForImpulsePurchase()
    {
		if (isWaitingForImpulsePurchase && SingletonManager<PurchaseManager>.instance.IsCurrentPurchaseCompleted)
		{
			isWaitingForImpulsePurchase = false;
			ExitYes();
		}
	}

    private void IncrementTimer()
    {
        timeRemaining += timeSpeedupPerClick;
    }

	/// <summary>
	/// The doubling is fixed: further taps keep the multiplier at 2.
	/// </summary>
	private void AccelerateTimeout(F_Button button)
	{
		timeMultiplier = 2;
	}

    protected override void ExitPanel(string[] parameters)
    {
        F_EventManager.SendEvent(DashFollowCam.CONTINUE_SCREEN_TOGGLE, new ContinueScreenTParamInfo { Value = false });
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
    }
    
    /// <summary>
    /// The added seconds can push timeRemaining past barTimeout, which makes the bar wider than
    /// barMaxSize until the time drops back.
    /// </summary>
    private void OnPurchaseMade(PurchaseButton button)
    {
        isWaitingForImpulsePurchase = false;
        IncrementTimer();
    }

    private void OnPurchaseFailure(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
        isWaitingForImpulsePurchase = false;
    }
	
	private void ExitYes()
	{
		F_EventManager.SendEvent("PlayerContinuedPlaying");
		YesButtonCallback();
    }

	private void ExitNo()
	{
		NoButtonCallback();
    }
}
