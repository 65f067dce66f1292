/*
 * Shows a finished achievement: setID keeps the mission id and sets the title to the term of the
 * achievement whose missionId matches it.
 */
using UnityEngine;

/// <summary>
/// Completed view of an achievement. AchievementChangeHandler switches to it one second after a
/// claim press.
/// </summary>
public class AchievementCompletedState : AchievementState
{
    public const string COMPLETED_BACKGROUND_SPRITE = "graphic_completed_background";

    [SerializeField]
    private LocalizableTextMeshPlus title;

    [SerializeField]
    private LocalizableTextMeshPlus description;

    [SerializeField]
    private TextMeshPlus reward;

    [SerializeField]
    private tk2dSprite crystalIcon;

    [SerializeField]
    private tk2dSlicedSprite background;

    [SerializeField]
    private LocalizableTextMeshPlus progress;

    [SerializeField]
    private LocalizableTextMeshPlus amount;

    private string missionID;

    public void setID(string id)
    {
        missionID = id;
        // The id must match some achievement's missionId, since the lookup result is used without
        // a check.
        title.SetTerm(StatTracker.Instance.Achievements.Find(achievement => achievement.missionId == id).titleId);
    }
}
