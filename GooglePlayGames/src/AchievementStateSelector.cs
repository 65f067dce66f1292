using UnityEngine;

/// <summary>
/// Shows one of an achievement's three views: in progress, claimable or completed.
/// </summary>
public class AchievementStateSelector : AbstractGameObjectSelector
{
    /// <summary>
    /// The value is the index of the view shown.
    /// </summary>
    public enum AchievementState
    {
        Progress,
        Claimable,
        Completed = 2
    }

    [SerializeField]
    private GameObject progressState;

    [SerializeField]
    private GameObject claimableState;

    [SerializeField]
    private GameObject completedState;

    [SerializeField]
    private AchievementState state;

    public void ChangeState(AchievementState newState)
    {
        state = newState;
        SetSelected((int)state);
    }

    protected override GameObject[] GetGameObjects()
    {
        return new GameObject[] { progressState, claimableState, completedState };
    }

    protected override int GetInitiallySelectedGameObjectIndex()
    {
        return (int)state;
    }
}
