/*
 * A set of parallel splines forming one piece of track, linked to the groups before and after it.
 * On Awake, and again whenever SetNextGrouping places it behind another group, SmoothSplineJoint
 * pairs the end direction of each spline with the start direction of every other spline. Each pair
 * is handed to NodeProxy.GreedyRemap. RemoveSpline and RemoveAllSplines destroy spline objects as
 * they shrink the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SplineGroup : BaseMonoBehaviour {
    #region Data Variables
    [SerializeField] public bool isStartingGroup = false;
    [SerializeField] public SplineGroup nextGroup = null;
    [SerializeField] public SplineGroup previousGroup = null;
    public List<Spline> splines = null;
    private static SplineGroup _startingGroup = null;
    #endregion

    #region Start and OnDestroy
    private void Awake()
    {
        if (splines != null && splines.Count > 0)
        {
            SmoothSplineJoint();
        }

    }

    public void RemoveAllSplines()
    {
        // splines must not be null. Index 0 is removed on each pass, so the loop ends once the
        // list is empty.
        while (splines.Count > 0)
        {
            RemoveSpline( 0 );
        }
    }

    public void RemoveSpline( int index )
    {
        Spline old_spline = splines[index];

        // The spline leaves the list before its object is destroyed, so the list never holds a
        // destroyed spline.
        splines.RemoveAt( index );

        DestroyImmediate( old_spline.gameObject );
    }

    [System.Obsolete]
    public static SplineGroup StartingGroup
    {
        set{
            _startingGroup = value;
        }
    }

    /// <summary>
    /// Links both ways: the given group becomes this group's previous group, and this group becomes
    /// its next. The joint is then smoothed again with the new neighbours.
    /// </summary>
    public void SetNextGrouping(SplineGroup splineGroup){
        previousGroup = splineGroup;
        splineGroup.nextGroup = this;
        RefreshGroup();
    }

    private void RefreshGroup(){
        SmoothSplineJoint();
    }

    private void SmoothSplineJoint()
    {
        List<Spline> splines = this.splines;
        for (var i = 0; i < splines.Count; i++)
        {
            Spline spline = splines[i];
            Vector3 frontPos = spline.nodes[spline.nodes.Count - 1].gameObject.transform.position;
            Vector3 normalizingPos;
            Vector3 backVector;
            // With two or more nodes, the end direction points from the second-to-last node to the
            // last. A one-node spline points from its node toward the first node of its group's
            // group two ahead, or one ahead if there is no second, so nextGroup must be set.
            if (spline.nodes.Count > 1) {
                normalizingPos = spline.nodes[spline.nodes.Count - 2].gameObject.transform.position;
                backVector = (frontPos - normalizingPos).normalized;
            } else {
                if(spline.splineGroup.nextGroup.nextGroup != null)
                    normalizingPos = spline.splineGroup.nextGroup.nextGroup.splines[0].nodes[0].gameObject.transform.position;
                else
                    normalizingPos = spline.splineGroup.nextGroup.splines[0].nodes[0].gameObject.transform.position;
                backVector = (normalizingPos - frontPos).normalized;
            }

            for (var j = 0; j < splines.Count; j++)
            {
                if (i != j)
                {
                    Spline otherSpline = splines[j];
                    Vector3 otherFrontPos = otherSpline.nodes[0].gameObject.transform.position;
                    Vector3 otherNormalizingPos;
                    Vector3 otherFrontVector;
                    // With two or more nodes, this points from the second node back to the first.
                    // A one-node spline points from its node toward the first node of the group
                    // two ahead, or one ahead.
                    if (otherSpline.nodes.Count > 1) {
                        otherNormalizingPos = otherSpline.nodes[1].gameObject.transform.position;
                        otherFrontVector = (otherFrontPos - otherNormalizingPos).normalized;
                    } else {
                        if(otherSpline.splineGroup.nextGroup.nextGroup != null)
                            otherNormalizingPos = otherSpline.splineGroup.nextGroup.nextGroup.splines[0].nodes[0].gameObject.transform.position;
                        else
                            otherNormalizingPos = otherSpline.splineGroup.nextGroup.splines[0].nodes[0].gameObject.transform.position;
                        otherFrontVector = (otherNormalizingPos - otherFrontPos).normalized;
                    }

                    // Every ordered pair of different splines gets a proxy, so n splines make n ×
                    // (n - 1) calls; 3 splines make 6.
                    NodeProxy np = new NodeProxy(backVector, otherFrontVector, this, i, otherSpline, spline, j);

                    Action<NodeProxy> joint = delegate(NodeProxy obj)
                    {
                        obj.n1.transform.position = obj.n1.transform.position;
                        obj.n2.transform.position = obj.n1.transform.position;
                        Physics.SyncTransforms();
                    };

                    NodeProxy.GreedyRemap(
                        np,
                        joint,
                        1200f
                    );
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void SetDesignTile(GameObject go)
    {
        DesignTile = go;
    }

    private GameObject DesignTile = null;
    protected bool nextTileCalled = false;

    /// <summary>
    /// Left out of serialization, so the index is not saved with the object and starts at 0.
    /// </summary>
    [NonSerialized] public int zoneTileIndex = 0;

    #endregion
}
