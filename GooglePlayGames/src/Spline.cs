/*
 * A path of ordered Node objects, with temporary nodes kept in a separate list. Start fills the
 * node list from child Nodes when none were given and numbers them. ClearNodes and ClearTempNodes
 * destroy the node objects. CleanSpline tears down the whole spline, including this component, so
 * nothing may use the spline afterward.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spline : BaseMonoBehaviour {
    #region Data Variables
	protected List<Node> tempNodes = null;
    public SplineGroup splineGroup;
	public List<Node> nodes = null;
    public int splineIndex = -1;
    #endregion

    #region Structures
    public struct Segment {
        //a segment is a line between the two nodes
        public Node start;
        public Node end;

        public Segment (Node start, Node end) {
            this.start = start;
            this.end = end;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Keeps the caller's list itself, not a copy, so later changes the caller makes to that list
    /// show up here.
    /// </summary>
    public void AddNodes(List<Node> _nodes){
		nodes = _nodes;
	}

    public void ClearNodes()
    {
        if (nodes != null)
        {
            while (nodes.Count > 0)
            {
                Node n = nodes[0];
                DestroyImmediate(n.gameObject);
                nodes.RemoveAt(0);
            }

            nodes.Clear();
        }
    }

    public void ClearTempNodes()
    {
        if (tempNodes != null)
        {
            while (tempNodes.Count > 0)
            {
                Node n = tempNodes[0];
                DestroyImmediate(n.gameObject);
                tempNodes.RemoveAt(0);
            }

            tempNodes.Clear();
        }
    }

    /// <summary>
    /// Node lists are cleared only while the spline belongs to a group. In every case the spline is
    /// detached from its group, its direct child objects are destroyed and the component removes
    /// itself.
    /// </summary>
    public void CleanSpline(){
        if(splineGroup != null){
            if(tempNodes != null){
                ClearTempNodes();
                tempNodes = null;
            }

            ClearNodes();

            if(nodes != null)
                nodes = null;

            if(splineIndex != -1)
                splineIndex = -1;
        }

        splineGroup = null;

        // The search also returns this object's own components; the parent check keeps only direct
        // children. Destroying a child removes its descendants too, and c != null skips entries
        // already destroyed earlier in this loop.
        Component[] cs = gameObject.GetComponentsInChildren(typeof(Component));
        int len = cs.Length;
        for(int i = 0; i < len; i++){
            Component c = cs[i];
            if(c != null && c.GetType() == typeof(Transform)){
                if((c as Transform).parent == transform){
                    DestroyImmediate((c as Transform).gameObject);
                }
            }
        }

        if(this != null)
            DestroyImmediate(this);
    }
	
	/// <summary>
	/// Needs Start to have created tempNodes first.
	/// </summary>
	public void AddTempNode(Node node){
		tempNodes.Add (node);
	}

    #region OnDrawGizmos
    void OnDrawGizmos()
    {
    }
    #endregion

    #region Start & OnDestroy
    protected void Start()
    {
        if (tempNodes == null)
            tempNodes = new List<Node>();

        // A spline placed in a tile holds its nodes as children, in order.
        if (nodes == null || nodes.Count == 0)
        {
            nodes = new List<Node>(GetComponentsInChildren<Node>());
            for (int i = 0; i < nodes.Count; i++)
            {
                nodes[i].spline = this;
                nodes[i].nodeIndex = i;
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion
    #endregion
}
