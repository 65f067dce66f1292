/*
 * Binds each current mission, in order, to one serialized reward slot at Start, and in every
 * Update hides the slots past the mission count.
 */
using UnityEngine;
using System.Collections.Generic;

// -------------------------------------------------------------------------------------------------
// RewardDisplay
// -------------------------------------------------------------------------------------------------

public class ChallengeRewardDisplay : MonoBehaviour
{
    [SerializeField]
    private List<ChallengeRewardDisplayItem> challenges;

    private void Start()
    {
        // Slots are filled only when every mission has a slot; with 4 missions and 3 slots, no
        // slot gets Init.
        if (MissionStatusManager.Instance.Missions.Count <= challenges.Count)
        {
            for (int index = 0; index < MissionStatusManager.Instance.Missions.Count; ++index)
            {
                ChallengeRewardDisplayItem item = (ChallengeRewardDisplayItem) challenges[index];

                // Set the data.
                item.Init(MissionStatusManager.Instance.Missions[index]);
            }
        }
    }

    /// <summary>
    /// Slots beyond the missions have nothing to show.
    /// </summary>
    private void Update()
    {
        // Starts at the mission count, so with 2 missions and 5 slots, slots 2 to 4 are
        // deactivated every frame.
        for (int index = MissionStatusManager.Instance.Missions.Count; index < challenges.Count; ++index)
        {
            challenges[index].gameObject.SetActive(false);
        }
    }
}
