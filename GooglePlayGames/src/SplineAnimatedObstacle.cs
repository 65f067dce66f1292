using UnityEngine;

public class SplineAnimatedObstacle : AnimatedObstacle  
{	
	[SerializeField] private int splineIndex;
	[SerializeField] private float rotationSpeed;
	
	private Node node;
	private bool startPresent;
	private float yOffset = 0;
	private float dot;

	protected override void Awake()                  
	{
		base.Awake();
		yOffset = 0;
	}
		
	/// <summary>
	/// AnimatedObstacle declares no Start, so this overrides the one in BaseMonoBehaviour.
	/// </summary>
	protected override void Start()                  
	{
		base.Start();
		FindNode();
	}
	
	/// <summary>
	/// Finds the node of spline number splineIndex nearest to the obstacle; the obstacle keeps its
	/// height above the spline.
	/// </summary>
	void FindNode()
	{
		node = null;
		foreach (Spline spline in FindObjectsOfType<Spline>())
		{
			if (spline.splineIndex != splineIndex || spline.nodes == null)
				continue;
			foreach (Node candidate in spline.nodes)
			{
				if (node == null || (candidate.transform.position - transform.position).magnitude < (node.transform.position - transform.position).magnitude)
					node = candidate;
			}
		}
		startPresent = node != null;
		if (startPresent)
			yOffset = transform.position.y - node.transform.position.y;
	}
	
	/// <summary>
	/// Rides its spline toward the next node at speedPercent of maxDistance a second, turning
	/// toward it at rotationSpeed.
	/// </summary>
	protected override void Update() {
		if (!startPresent)
			return;
		int next = node.nodeIndex + 1;
		if (next >= node.spline.nodes.Count)
			return;
		Vector3 target = node.spline.nodes[next].transform.position + Vector3.up * yOffset;
		Vector3 toTarget = target - transform.position;
		dot = Vector3.Dot(transform.forward, toTarget);
		float step = speedPercent * maxDistance * Time.deltaTime;
		if (toTarget.magnitude <= step)
		{
			transform.position = target;
			node = node.spline.nodes[next];
			return;
		}
		transform.position += toTarget * (step / toTarget.magnitude);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toTarget), Mathf.Clamp01(rotationSpeed * Time.deltaTime));
	}
}
