/*
 * Each podium adds itself to a shared static list and hides its root and camera on Awake. When the
 * last listed podium is destroyed, the shared animation flag is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
public class PodiumLogic : BaseMonoBehaviour 
{
	[SerializeField] private GameObject podiumCamera;
	[SerializeField] private GameObject podiumRoot;
	[SerializeField] private List<Transform> positionRoots;
	[SerializeField] private float delayTime;
	[SerializeField] private float viewTime;
	[SerializeField] private float actionTimeMin;
	[SerializeField] private float actionTimeMax;
	
	/// <summary>
	/// Static, so it spans all podium objects; entries leave only through OnDestroy.
	/// </summary>
	private static List<PodiumLogic> instances;
	private float actionTimeCooldown = 0f;
	
	const float RACER_ROTATION = 180f; 	
	
	private List<SkinnedMeshRenderer> riderRenderers = null;
	/// <summary>
	/// Shared by every podium, and reset only once none remain.
	/// </summary>
	static private bool podiumAnimActive = false;

	protected override void Awake()  
	{
		base.Awake();
		if (instances == null)
			instances = new List<PodiumLogic>();
		instances.Add(this);
		// The podium stays out of sight until the race's end shows it.
		podiumRoot.SetActive(false);
		podiumCamera.SetActive(false);
	}
	
	private class RacerProgressEntry
	{
		public float racerProgress;
		public GameObject racer;
	}
	
	protected override void OnDestroy () 
	{
		base.OnDestroy();
		instances.Remove(this);
		if (instances.Count == 0)
			podiumAnimActive = false;
	}
}
