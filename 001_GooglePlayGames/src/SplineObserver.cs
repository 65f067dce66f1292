using UnityEngine;

public class SplineObserver : ForeverObserver {
    public SplineGroup startingGroup;

    public SplineObserver(){ }

    /// <summary>
    /// Uses the SplineGroup on go itself, else the first one found below it. If neither exists,
    /// null becomes the starting group.
    /// </summary>
    public override void TileInstantiated(GameObject tile, GameObject go, Transform attach)
    {
        if (go.GetComponent<SplineGroup>() != null)
        {
            SetStartingGroup(go.GetComponent<SplineGroup>());
        }
        else
        {
            SetStartingGroup(go.GetComponentInChildren(typeof(SplineGroup)) as SplineGroup);
        }
    }

    /// <summary>
    /// The previous group's flag is cleared before it is replaced, so only one group keeps
    /// isStartingGroup set through this path.
    /// </summary>
    private void SetStartingGroup(SplineGroup sg)
    {
        SplineGroup oldSG = startingGroup;
        if (oldSG != null)
        {
            oldSG.isStartingGroup = false;
        }
        SplineGroup.StartingGroup = sg;
        startingGroup = sg;
        if (sg != null)
        {
            sg.isStartingGroup = true;
        }
    }
}
