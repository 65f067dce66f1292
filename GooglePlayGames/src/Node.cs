using System.Linq;
using UnityEngine;

public class Node : BaseMonoBehaviour {
    #region Data Variables
    public Spline spline;
    public int nodeIndex = 0;
    public float nodeRadius = 10f;
    public float time = 0f;
    public bool SwitchableTo = true;
    public bool SwitchableFrom = true;
    #endregion

    #region Methods
	// Use this for initialization
	void Start () {
        //don't worry about the switchables on the last node since it has no next
        if (nodeIndex == spline.nodes.Count-1)
            return;

        // When this node cannot be switched to, every earlier node also becomes not switchable-to.
        // This node and every later one become not switchable-from. The comparison uses nodeIndex,
        // not list order. The last node returns before this check.
        if (SwitchableTo == false){
            //all the nodes behind the first one need to be not switchable to since they're unavailable
            //all the nodes in front the first one need to have unswitchable from since this never gets set
            int nodesLen = spline.nodes.Count;
            for (int i = 0; i < nodesLen; i++)
            {
                Node nd = (Node)spline.nodes[i];
                if (nd.nodeIndex < nodeIndex)
                {
                    nd.SwitchableTo = false;
                }
                else
                {
                    nd.SwitchableFrom = false;
                }
            }
            return;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion
}
