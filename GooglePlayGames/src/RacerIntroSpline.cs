/*
 * A spline that stores an exit node index and draws its path and markers as editor gizmos.
 */
using UnityEngine;

public class RacerIntroSpline : Spline {
    public int exitSplineIndex = 0;

    protected override void Awake()
    {
        base.Awake();
    }


    #region OnDrawGizmos
    void OnDrawGizmos()
    {
        // Before nodes are set there is nothing to draw.
        if (nodes == null)
            return;

        //displays the direction of the spline when played
        Gizmos.color = Color.magenta;

        int nodesLen = this.nodes.Count;
        for (int i = 0; i < nodesLen; i++)
        {
            // Every pass except the last draws from node i to node i + 1, so n nodes give n - 1
            // lines.
            if (i < (nodesLen - 1))
            {
                Node firstNode = (Node) this.nodes[i];
                Node secondNode = (Node) this.nodes[i + 1];
                Gizmos.DrawLine(firstNode.transform.position, secondNode.transform.position);
            }
            else
            {
                continue;
            }
        }
        
        // Needs a node after exitSplineIndex. The line runs from the exit node to node 0, with
        // both ends shifted one unit along the direction of the exit segment.
        Gizmos.DrawLine(this.nodes[exitSplineIndex].transform.position + (this.nodes[exitSplineIndex + 1].transform.position - this.nodes[exitSplineIndex].transform.position).normalized, this.nodes[0].transform.position + (this.nodes[exitSplineIndex + 1].transform.position - this.nodes[exitSplineIndex].transform.position).normalized);
        // Also needs NetManager's splineMover to exist.
        Gizmos.DrawRay(NetManager.Instance.splineMover.transform.position, NetManager.Instance.splineMover.transform.forward + this.nodes[0].transform.position);
    }
    #endregion

}
