/*
 * Holds the objective slots and fills the first ones from StoryInfo.CurrentStoryMissions on Start
 * and on each GeneralMissionSetComplete event; VisualStoryMission also drives it through ShowSlots
 * and SetSlot.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisualStoryObjectiveSet : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    private VisualStoryObjective[] objectiveGuiSlots;

    protected override void Start()
    {
        base.Start();

        F_EventRouter.RegisterListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);

        UpdateObjective();
    }

    ///<summary>
    ///Removes event listeners
    ///</summary>
    protected void OnDestroy()
    {
        F_EventRouter.RemoveListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);
    }

    private void UpdateObjective()
    {
        List<MissionManager<GeneralMissionManager>.MissionProgress> missions = StoryInfo.CurrentStoryMissions;

        // With more missions than slots, it logs and updates no slot.
        if (missions.Count > objectiveGuiSlots.Length)
        {
            Debug.LogError("The progress gui elements slots are fewer than the number of missions required");
            return;
        }

        // Slots past the mission count are left as they were; ShowSlots decides which are visible.
        for (int i = 0; i < missions.Count; i++)
        {
            objectiveGuiSlots[i].SetState(missions[i]);
        }

    }

    /// <summary>
    /// Shows the first count slots and hides the others.
    /// </summary>
    public void ShowSlots(int count)
    {
        for (int i = 0; i < objectiveGuiSlots.Length; i++)
        {
            objectiveGuiSlots[i].gameObject.SetActive(i < count);
        }
    }

    public void SetSlot(MissionManager<GeneralMissionManager>.MissionProgress mission, int index)
    {
        // index must lie inside the slot array.
        objectiveGuiSlots[index].SetState(mission);
    }

    private void HandleUpdateEvent(EventParamsInfo epi)
    {
        UpdateObjective();
    }
}
