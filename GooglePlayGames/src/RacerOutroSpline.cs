/*
 * A spline that stores a start node index. It draws a one-unit line from its first node toward its
 * second, so it needs at least two nodes.
 */
using UnityEngine;

public class RacerOutroSpline : Spline {		
    public int startSplineIndex = 0;

    protected override void Awake()
    {
        base.Awake();
    }

    #region OnDrawGizmos
    void OnDrawGizmos()
    {

        //displays the direction of the spline when played
        Gizmos.color = Color.magenta;

        Gizmos.DrawLine(this.nodes[0].transform.position, this.nodes[0].transform.position + (this.nodes[1].transform.position - this.nodes[0].transform.position).normalized);
    }
    #endregion
}
