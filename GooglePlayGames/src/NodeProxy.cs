using System;
using UnityEngine;

/// <summary>
/// A joint between two splines of a group: n1 is the last node of one spline, n2 the first node
/// of the other, with the direction of travel at the end of the first (backVector) and the
/// direction back from the start of the other (frontVector).
/// </summary>
public class NodeProxy
{
	public Node n1;
	public Node n2;
	public Vector3 backVector;
	public Vector3 frontVector;

	/// <summary>
	/// The group and the two spline numbers name the joint; its nodes are taken from the splines.
	/// </summary>
	public NodeProxy(Vector3 _backVector, Vector3 _frontVector, SplineGroup group, int splineIndex, Spline otherSpline, Spline spline, int otherSplineIndex)
	{
		backVector = _backVector;
		frontVector = _frontVector;
		n1 = spline.nodes[spline.nodes.Count - 1];
		n2 = otherSpline.nodes[0];
	}

	/// <summary>
	/// Makes the joint when the other spline starts within maxDistance ahead of where the first one
	/// ends and both run the same way; any other pair is left as it is.
	/// </summary>
	public static void GreedyRemap(NodeProxy proxy, Action<NodeProxy> joint, float maxDistance)
	{
		Vector3 gap = proxy.n2.transform.position - proxy.n1.transform.position;
		if (gap.magnitude <= maxDistance && Vector3.Dot(gap, proxy.backVector) >= 0f && Vector3.Dot(proxy.backVector, proxy.frontVector) < 0f)
			joint(proxy);
	}
}
