/*
 * Fills a story mission panel from the current story set. Start and every
 * GeneralMissionSetComplete event run Initialize, which stops early when StoryMissionsManager has
 * no instance or no current set data. Otherwise it hands the set data and
 * StoryInfo.CurrentStoryMissions to each part in turn: objectives, description, title, character,
 * target icons, story count and character text. Text fields left unassigned are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisualStoryMission : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    private VisualStoryObjectiveSet objectives;

    [SerializeField]
    private LocalizableTextMesh title;

    [SerializeField]
    private LocalizableTextMesh description;

    [SerializeField]
    private tk2dTextMesh storyCountText;

    [SerializeField]
    private tk2dSpriteFromTexture character;

    [SerializeField]
    private tk2dSprite[] targetIcons;

    [SerializeField]
    private LocalizableTextMesh characterText;

    //BaseMonobehavior functions

    protected override void Start()
    {
        // Registered in Start and removed in OnDestroy, so a panel only refreshes while it exists
        // after Start.
        F_EventRouter.RegisterListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);

        Initialize();
    }

    //Event handlers

    private void HandleUpdateEvent(EventParamsInfo epi)
    {
        Initialize();
    }

    //Initialisation functions

    private void Initialize()
    {
        // The manager check comes first, so the mission list and set data are only read when a
        // manager exists.
        if (StoryMissionsManager.instance == null) return;

        List<MissionManager<GeneralMissionManager>.MissionProgress> missions = StoryInfo.CurrentStoryMissions;
        MissionSetData missionSetData = StoryMissionsManager.GetCurrentSetData();

        if (missionSetData == null) return;

        InitializeObjectives(missionSetData, missions);
        InitializeDescription(missionSetData, missions);
        InitializeTitle(missionSetData, missions);
        InitializeCharacter(missionSetData, missions);
        InitializeTargetIcons(missionSetData, missions);
        InitializeStoryCount(missionSetData, missions);
        InitializeCharacterText(missionSetData, missions);
    }


    ///<summary>
    ///Removes event listeners
    ///</summary>
    protected override void OnDestroy()
    {
        F_EventRouter.RemoveListener(VisualChallengeSet.GENERAL_MISSION_SET_COMPLETE, HandleUpdateEvent);
    }

    private void InitializeObjectives(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        // ShowSlots first shows only the first storySlots slots, then each mission is set into its
        // slot by index, even a hidden one. The mission count must not exceed the slot array.
        objectives.ShowSlots(missionSet.storySlots);

        for (int i = 0; i < missions.Count; i++)
        {
            objectives.SetSlot(missions[i], i);
        }
    }

    private void InitializeTitle(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        if (title == null)
        {
            return;
        }

        LocalizationManager.Instance.SetText(title, missionSet.storySetTitle);
    }

    private void InitializeCharacterText(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        if (characterText == null)
        {
            return;
        }

        LocalizationManager.Instance.SetText(characterText, missionSet.endTease);
    }


    private void InitializeDescription(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        if (description == null)
        {
            return;
        }

        LocalizationManager.Instance.SetText(description, missionSet.storyDescription);
    }

    private void InitializeCharacter(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        if (character == null)
        {
            return;
        }

        // still not in story info
    }

    private void InitializeTargetIcons(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        // still not in story info
        // Each target shows its objective's own icon, and targets with no objective are hidden.
        for (int i = 0; i < targetIcons.Length; i++)
        {
            // With four icons and two missions, icons 0 and 1 show their objectives' iconId when
            // it is not null, and icons 2 and 3 are hidden.
            bool shown = i < missions.Count && missions[i].missionData.iconId != null;
            targetIcons[i].gameObject.SetActive(shown);
            if (shown)
            {
                targetIcons[i].SetSprite(missions[i].missionData.iconId);
            }
        }
    }

    private void InitializeStoryCount(MissionSetData missionSet, List<MissionManager<GeneralMissionManager>.MissionProgress> missions)
    {
        // The index is taken modulo 5 before the localized GENERIC_OF text and STORY_DATA_COUNT
        // are appended: index 7 shows 2, and index 5 shows 0.
        storyCountText.text = PlayerProfileManager.Instance.ActiveProfile.StoryInfo.CumulativeStorySetIndex % 5 + Localize.Get("GENERIC_OF") + StoryMissionsManager.STORY_DATA_COUNT;
    }
}
