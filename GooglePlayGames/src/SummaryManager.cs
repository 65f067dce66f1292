/*
 * Chooses which of four summary objects (arena, challenge, daily or story) the base selector
 * shows, based on the race's level context. SetState stores the context and reselects through
 * GetInitiallySelectedGameObjectIndex.
 */
using UnityEngine;
using PickUpType = PowerUpManager.PowerUpType;

public class SummaryManager : AbstractGameObjectSelector
{
    [SerializeField] private GameObject arenaSummary;
    [SerializeField] private GameObject challengeSummary;
    [SerializeField] private GameObject dailySummary;
    [SerializeField] private GameObject storySummary;
    [SerializeField] private LevelInit.LevelContext state;

    static readonly int PROGRESS_COUNT = 0;

    private void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Shows the summary of the race's context.
    /// </summary>
    public void SetState(LevelInit.LevelContext newState)
    {
        state = newState;
        // Reselects at once, so a change of context switches the summary immediately.
        SetSelected(GetInitiallySelectedGameObjectIndex());
    }

    protected override GameObject[] GetGameObjects()
    {
        // The array order fixes the indices 0 to 3 returned below.
        return new GameObject[] { arenaSummary, challengeSummary, dailySummary, storySummary };
    }

    /// <summary>
    /// The summary of the state's context: arena, challenge, daily or story; any other context
    /// shows none.
    /// </summary>
    protected override int GetInitiallySelectedGameObjectIndex()
    {
        switch (state)
        {
            case LevelInit.LevelContext.Arena:
                return 0;
            case LevelInit.LevelContext.ChallengeMission:
                return 1;
            case LevelInit.LevelContext.DailyChallenge:
                return 2;
            case LevelInit.LevelContext.StoryMission:
                return 3;
            default:
                // -1 matches none of the four objects.
                return -1;
        }
    }
}
