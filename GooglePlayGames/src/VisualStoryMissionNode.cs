using UnityEngine;

public class VisualStoryMissionNode : AbstractGameObjectSelector
{
    /// <summary>
    /// The member order is the selector index used by SetSelected, so reordering members changes
    /// which child is shown.
    /// </summary>
    public enum Progress
    {
        NotStarted,
        InProgress,
        Completed
    }

    private static readonly int PROGRESS_COUNT = System.Enum.GetNames(typeof(Progress)).Length;

    [SerializeField]
    private GameObject notStartedState;

    [SerializeField]
    private GameObject inProgressState;

    [SerializeField]
    private GameObject completedState;

    [SerializeField]
    private Progress state;

    //Instance functions

    public void SetState(Progress newState)
    {
        state = newState;
        SetSelected((int)state);
    }

    protected override GameObject[] GetGameObjects()
    {
        return new GameObject[] { notStartedState, inProgressState, completedState };
    }

    protected override int GetInitiallySelectedGameObjectIndex()
    {
        return (int)state;
    }
}
