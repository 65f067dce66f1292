using UnityEngine;

public class SplineObserver : ForeverObserver {
    public SplineGroup startingGroup;
    private SplineGroup lastGroup;

    public SplineObserver(){ }

    /// <summary>
    /// The tile's spline group: the one on go itself, else the first one found below it.
    /// The first tile placed holds the starting group; each later tile's group follows the group
    /// of the tile placed before it.
    /// </summary>
    public override void TileInstantiated(GameObject tile, GameObject go, Transform attach)
    {
        SplineGroup sg;
        if (go.GetComponent<SplineGroup>() != null)
        {
            sg = go.GetComponent<SplineGroup>();
        }
        else
        {
            sg = go.GetComponentInChildren(typeof(SplineGroup)) as SplineGroup;
        }
        if (startingGroup == null)
        {
            SetStartingGroup(sg);
        }
        else if (sg != null && lastGroup != null)
        {
            sg.SetNextGrouping(lastGroup);
        }
        lastGroup = sg;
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
