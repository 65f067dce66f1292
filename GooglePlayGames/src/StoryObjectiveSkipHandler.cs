/*
 * Offers a crystal-priced skip for one story objective and shows a checkmark once it is done.
 * SetMission hides the purchase button and sets the completed or reset look from the objective's
 * status. It then sets the skip cost and purchase action. A purchase shows the objective as
 * completed and fires the skip decorator's click.
 */
using UnityEngine;

public class StoryObjectiveSkipHandler : BaseMonoBehaviour
{
	[SerializeField]
	F_Button objectiveSkipButton;
	[SerializeField]
	VisualStateButtonDecorator skipButton;
	[SerializeField]
	GameObject checkmark;
	
	MissionManager<GeneralMissionManager>.MissionProgress objective;
	
	[SerializeField]
	PurchaseButton purchaseButton;
	
	[SerializeField]
	GameObject root;
    
	protected override void Start() {
		base.Start();
        
	}
	
    private void OnPurchaseMade(PurchaseButton button)
    {
		ShowAsCompleted();
		
        skipButton.ButtonClicked(skipButton.GetButton());
    }
    
    public void ResetButton()
    {
        objectiveSkipButton.gameObject.SetActive(true);
        checkmark.SetActive(false);
    }

    void ShowAsCompleted()
    {
        objectiveSkipButton.gameObject.SetActive(false);
        checkmark.SetActive(true);
    }
    
	public void SetMission(MissionManager<GeneralMissionManager>.MissionProgress objectiveVal)
	{
		objective = objectiveVal;
        purchaseButton.hidden = true;

        // A null objective returns before the cost and purchase action are set, so the button
        // keeps those from any earlier call.
        if (objective == null) 
		    return;

        switch (objective.missionStatus)
        {
            case "complete":
                ShowAsCompleted();
                break;
            case "pursue":
                ResetButton();
                purchaseButton.ui = "button_skip";
                break;
        }

	    int skipCost = StoryMissionManager.instance.objectiveSkipNumCrystals;
        purchaseButton.display = new PurchaseButton.ButtonState( skipCost, (int)PurchaseButton.TriState.No, PurchaseButton.CostType.Crystal );

        purchaseButton.purchaseAction = OnPurchaseMade;
    }
}
