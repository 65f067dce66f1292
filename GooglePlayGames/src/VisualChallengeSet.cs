/*
 * Fills the challenge slots from OpenMissionsManager.CurrentChallengeSetMissions on Start and on
 * each GeneralMissionSetComplete event.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisualChallengeSet : BaseMonoBehaviour, F_EventListener
{
    public const string GENERAL_MISSION_COMPLETE = "GeneralMissionComplete";
    /// <summary>
    /// Same string as VisualChallenge.GENERAL_MISSION_SET_COMPLETE, so both names refer to one
    /// event.
    /// </summary>
    public const string GENERAL_MISSION_SET_COMPLETE = "GeneralMissionSetComplete";

    [SerializeField]
    private VisualChallenge[] challengeGuiSlots;

    //BaseMonobehavior functions

    protected override void Start()
    {
        base.Start();

        F_EventRouter.RegisterListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);

        UpdateChallenge();
    }


    ///<summary>
    ///Removes event listeners
    ///</summary>
    protected void OnDestroy()
    {
        F_EventRouter.RemoveListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);
    }

    //User interface functions

    private void UpdateChallenge()
    {
        List<MissionManager<GeneralMissionManager>.MissionProgress> missions = OpenMissionsManager.CurrentChallengeSetMissions;

        // With more missions than slots, it logs and changes no slot.
        if (missions.Count > challengeGuiSlots.Length)
        {
            Debug.LogError("The progress gui elements slots are fewer than the number of missions required");
            return;
        }

        // Every slot is turned on, including ones past the mission count, which keep their earlier
        // state: with 3 slots and 2 missions, the third shows whatever it last held.
        for (int i = 0; i < challengeGuiSlots.Length; i++) challengeGuiSlots[i].gameObject.SetActive(true);

        for (int i = 0; i < missions.Count; i++)
        {
            challengeGuiSlots[i].SetState(missions[i]);
        }
    }

    //Event handlers

    private void HandleUpdateEvent(EventParamsInfo epi)
    {
        UpdateChallenge();
    }
}
