using UnityEngine;

/// <summary>
/// A copy of one link of an AttachChain: where it attaches, the next link, its depth and its objects.
/// </summary>
public struct ChainInfo
{
	public Transform attachPoint;
	public AttachChain nextLink;
	public int Depth;
	public GameObject splineGroupGO;
	public GameObject art;
	public GameObject design;
}
