/*
 * Shows a badge with the count of achievements earned but not yet claimed. The owner seeds the
 * count through InitializeBadgeCount when the window opens. From Start on, achievementEarned and
 * achievementClaimed events on the event router raise or lower it by one. Every change goes
 * through UpdateBadge, which hides the holder at zero and otherwise shows it with the number.
 */
using UnityEngine;

public class AchievementBadgeManager : BaseMonoBehaviour, F_EventListener
{
    public const string ACHIEVEMENT_CLAIMED = "achievementClaimed";
    public const string ACHIEVEMENT_EARNED = "achievementEarned";

    [SerializeField]
    private tk2dTextMesh badgecount_text;

    [SerializeField]
    private GameObject badgeHolder;

    private int badgeCount;

    //BaseMonobehavior methods
    protected override void Start()
    {
        F_EventRouter.RegisterListener(ACHIEVEMENT_CLAIMED, OnAchievementClaimed);
        F_EventRouter.RegisterListener(ACHIEVEMENT_EARNED, OnAchievementEarned);
    }

    protected override void OnDestroy()
    {
        F_EventRouter.RemoveListener(ACHIEVEMENT_CLAIMED, OnAchievementClaimed);
        F_EventRouter.RemoveListener(ACHIEVEMENT_EARNED, OnAchievementEarned);
    }

    private void OnAchievementClaimed(EventParamsInfo epi)
    {
        ReduceBadgeCountByOne();
    }

    private void OnAchievementEarned(EventParamsInfo epi)
    {
        IncreaseBadgeCountByOne();
    }

    //BadgeManager methods

    // this function called when open the window
    public void InitializeBadgeCount(int val)
    {
        badgeCount = val;

        UpdateBadge();
    }

    public void ReduceBadgeCountByOne()
    {
        // The count never goes below zero: a claimed event at zero changes nothing and the badge
        // stays hidden.
        if (badgeCount == 0) return;

        --badgeCount;

        UpdateBadge();
    }

    public void IncreaseBadgeCountByOne()
    {
        ++badgeCount;

        UpdateBadge();
    }

    private void UpdateBadge()
    {
        if (badgeCount == 0)
        {
            badgeHolder.SetActive(false);
        }
        else
        {
            badgeHolder.SetActive(true);
            badgecount_text.text = "" + badgeCount;
        }
    }
}
