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
	}
		
	/// <summary>
	/// AnimatedObstacle declares no Start, so this overrides the one in BaseMonoBehaviour.
	/// </summary>
	protected override void Start()                  
	{
	}
	
	void FindNode()
	{
	}
	
	protected override void Update() {
	}
}
