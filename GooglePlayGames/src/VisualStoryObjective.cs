/*
 * Fills one story objective slot. SetState resets the background and writes the experience pips,
 * title, description, progress text, skip cost and completed toggle from a mission's progress;
 * SetAllCompleted swaps the background afterwards. SetProgress uses the required quantity and the
 * complete, skipped, shown and failed flags to decide whether the progress text shows, and with
 * which format and colour.
 */
using UnityEngine;

public class VisualStoryObjective : BaseMonoBehaviour, F_EventListener
{
    private const string COMPLETED_BACKGROUND = "graphic_container";
    private const string NOT_COMPLETED_BACKGROUND = "graphic_completed_background";

    [SerializeField]
    private int slot;

    [SerializeField]
    private LocalizableTextMeshPlus description;

    [SerializeField]
    private LocalizableTextMeshPlus title;

    [SerializeField]
    private TextMeshPlus progress;

    [SerializeField]
    private ToggleDecorator completedToggle;

    [SerializeField]
    private TextMeshPlus skipCost;

    [SerializeField]
    private StoryObjectiveSkipHandler skipHandler;

    [SerializeField]
    private tk2dSprite[] expReward;

    [SerializeField]
    private tk2dSlicedSprite background;

    //User interface functions

    public void SetState(MissionManager<GeneralMissionManager>.MissionProgress objective)
    {
        background.SetSprite(NOT_COMPLETED_BACKGROUND);

        SetExpRewards(objective.MissionData.experienceReward);
        SetMissionTitle(objective.MissionData);
        SetMissionDescription(objective.MissionData);
        // An objective counts as shown when its rank is not -1.
        SetProgress(objective.MissionData.requiredQuantity, objective.FractionOfQuantityObtained, objective.Skipped, objective.rank != -1, objective.Failed);
        SetSkipCost(objective.GetSkipCost());
        SetCompletedToggle(objective.FractionOfQuantityObtained == 1);
    }

    public void SetAllCompleted()
    {
        background.SetSprite(COMPLETED_BACKGROUND);
    }

    private void SetExpRewards(int expRewardValue)
    {
        // ceil(value / 4), 0 below zero and 3 above 12: 0 gives 0, 1 gives 1, 5 gives 2, 12 gives
        // 3 and 20 gives 3. expReward needs at least three entries.
        int fullExpReward = (int)((expRewardValue < 0) ? 0 : (expRewardValue > 12) ? 3 : Mathf.Ceil(expRewardValue / 4f));

        for (int i = 0; i < 3; i++)
        {
            expReward[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < fullExpReward; i++)
        {
            expReward[i].gameObject.SetActive(true);
        }
    }

    public void SetMissionTitle(MissionData mission)
    {
        LocalizationManager.Instance.SetText(title, mission.Title);
    }

    public void SetMissionDescription(MissionData mission)
    {
        LocalizationManager.Instance.SetText(description, mission.description);
    }

    private void SetSkipCost(Cost cost)
    {
        LocalizationManager.Instance.SetText(skipCost, cost.amount.ToString());
    }

    private void SetProgress(float requiredQuantity, float fractionOfQuantityObtained, bool isSkipped, bool isShown, bool failed)
    {
        // Floors the amount reached and caps it at the requirement: 10 required at fraction 0.47
        // gives 4.
        float newQuantity = Mathf.Min(requiredQuantity, Mathf.FloorToInt(fractionOfQuantityObtained * requiredQuantity));

        // exception if
        // 1. there is no skip for this situation
        // 2. or the mission is skipped and completed
        if (fractionOfQuantityObtained == 1.0000f || isSkipped || !isShown)
            if (requiredQuantity <= 1)
            {
                // Here a one-item objective hides its text entirely; larger requirements fall
                // through.
                progress.gameObject.SetActive(false);
                return;
            }

        // if failed
        if (failed)
        {
            progress.gameObject.SetActive(isShown);
            string str = "da_X_cap_donewave";
            Color color = new Color(1f, 0.37647f, 0.42745f);

            // While the open mission state is Skipped, the sprite and colour change, a one-item
            // objective hides its text, and larger ones show the skip cost.
            if (OpenMissionsManager.CurrentMissionState == OpenMissionManager.MissionState.Skipped)
            {
                str = "da_locked";
                color = new Color(0.61647f, 0.76078f, 0.847058f);

                if (requiredQuantity <= 1 && requiredQuantity > 0)
                {
                    progress.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    skipCost.gameObject.SetActive(true);
                }              
            }

            // The sprite name goes into a [sprite ...] format string on the progress text's
            // formatter, and both texts take the chosen colour.
            progress.gameObject.GetComponent<tk2dTextMeshPlusFormatter>().SetFormatString("[sprite " + str + "]");
            SetTextColor(skipCost, color);
            SetTextColor(progress, color);
        }
        else if (requiredQuantity > 1)
        {
            // Without a failure, only requirements above one get these colours and this format;
            // smaller ones keep whatever format and colours they had.
            SetTextColor(skipCost, new Color(0.22f, 0.63f, 0.65f, 1.0f));
            SetTextColor(progress, new Color(0.19f, 0.49f, 0.53f, 1.0f));
            progress.gameObject.GetComponent<tk2dTextMeshPlusFormatter>().SetFormatString(Localize.Get("MISSION_PROGRESS_FORMAT"));
        }

        // The count is written in every path that gets here, and visibility then follows isShown.
        progress.text = Localize.Get("MISSION_PROGRESS", newQuantity, requiredQuantity);

        progress.gameObject.SetActive(isShown);
    }

    private void SetTextColor(TextMeshPlus mesh, Color color)
    {
        mesh.color = color;
    }



    private void SetCompletedToggle(bool isMissionComplete)
    {
        completedToggle.SetToggle(isMissionComplete);
    }
}
