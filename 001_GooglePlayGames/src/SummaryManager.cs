using UnityEngine;
using PickUpType = PowerUpManager.PowerUpType;

/// <summary>
/// Holds one summary object per context: arena, challenge, daily and story.
/// </summary>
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
    }

    public void SetState(LevelInit.LevelContext newState)
    {
    }
}
