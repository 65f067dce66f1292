/*
 * One challenge row. SetState writes the progress percent, skip cost and completed check from a
 * general mission's progress, and Start sets the description's string id. When the open mission
 * state is Failed, SetProgress swaps the skip cost's background to the skull sprite and rescales
 * and moves it.
 */
using UnityEngine;

public class VisualChallenge : BaseMonoBehaviour, F_EventListener
{
    public const string GENERAL_MISSION_SET_COMPLETE = "GeneralMissionSetComplete";

    //Fields

    [SerializeField]
    private LocalizableTextMesh description;

    [SerializeField]
    private tk2dTextMesh progress;

    [SerializeField]
    private ToggleDecorator completedToggle;

    [SerializeField]
    private tk2dTextMesh skipCost;

    [SerializeField]
    private ChallengeSkipHandler skipHandler;

    //BaseMonobehavior functions

    protected override void Start()
    {
        description.stringId = "wdChlngDsc";
    }

    //User interface functions

    //Set the challenge visual data for a given challenge
    public void SetState(MissionManager<GeneralMissionManager>.MissionProgress challenge)
    {
        SetProgress(challenge.MissionData.requiredQuantity, challenge.FractionOfQuantityObtained);
        SetSkipCost(challenge.GetSkipCost());
        SetCheckMark(challenge.FractionOfQuantityObtained);
    }


    private void SetDescription(string descriptionId, float fractionOfQuantityObtained)
    {
        string complete = fractionOfQuantityObtained == 1.0f ? "Completed" : "";
        LocalizationManager.Instance.SetText(description, Localize.text(descriptionId) + complete);
    }

    private void SetSkipCost(Cost cost)
    {
        if (skipCost == null)
        {
            return;
        }

        LocalizationManager.Instance.SetText(skipCost, cost.amount.ToString());
    }

    private void SetProgress(float requiredQuantity, float fractionOfQuantityObtained)
    {
        // The text stays 0% unless more than one item is required. With 10 required and fraction
        // 0.379 it shows 37%, since the percent is floored. A one-item challenge shows 0% even
        // when done, and only the check mark shows completion.
        progress.text = "0%";

        if (requiredQuantity > 1)
        {
            progress.text = Mathf.FloorToInt(fractionOfQuantityObtained * 100) + "%";
        }

        // Display the skull only if the challenge is failed
        if (skipCost != null && OpenMissionsManager.CurrentMissionState == MissionManager<OpenMissionManager>.MissionState.Failed)
        {
            // The skip cost's parent needs a tk2dSprite, and skipCost needs a first child. x
            // becomes -11.5 with y and z kept, and nothing here reverses it for other states.
            var sprite = skipCost.transform.parent.GetComponent<tk2dSprite>();
            sprite.SetSprite("chlng_skull");
            skipCost.transform.GetChild(0).localScale = new Vector3(1.3f, 1.3f, 1);
            skipCost.transform.localPosition = new Vector3(-11.5f, skipCost.transform.localPosition.y, skipCost.transform.localPosition.z);
        }
    }

    private void SetCheckMark(float percentageOfQuantityObtained)
    {
        // Exact comparison: only a fraction of exactly 1.0 ticks the toggle.
        completedToggle.SetToggle(percentageOfQuantityObtained == 1.0f);
    }

    //Broadcast Event Handlers

    private void HandleUpdateSetEvent(EventParamsInfo epi)
    {
        // Set the correct UI for the components that make up this challenge set
        SetProgress(epi.floatParam1, epi.floatParam2);
        SetCheckMark(epi.floatParam2);
        SetSkipCost((Cost)epi.objectParam1);
    }
}
