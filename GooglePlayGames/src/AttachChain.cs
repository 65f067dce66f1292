/*
 * Holds one link in a chain of tile attachments: its attach point, the next link, its depth, its
 * spline group and the art and design objects that belong to it.
 */
using UnityEngine;

public class AttachChain {
    public Transform attachPoint;
    public AttachChain nextLink;
    public int Depth;
    public SplineGroup splineGroup;
    public GameObject splineGroupGO;
    public GameObject art;
    public GameObject design;

    public AttachChain() { }
    public AttachChain(int _depth)
    {
        Depth = _depth;
    }

    /// <summary>
    /// Needs splineGroup to be set. Every spline in the group is cleaned, and the node lists are
    /// cleared first only for links deeper than 0.
    /// </summary>
    public void Destroy()
    {

        foreach(Spline s in splineGroup.splines)
        {

            if(Depth != 0){
                s.ClearNodes();
                s.ClearTempNodes();
            }

            s.CleanSpline();
        }

    }

    private void FillInfo(ref ChainInfo ci){
        ci.attachPoint = attachPoint;
        ci.nextLink = nextLink;
        ci.Depth = Depth;
        ci.splineGroupGO = splineGroupGO;
        ci.art = art;
        ci.design = design;


    }
}
