using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial's AI: it gets colliders to scare the player with, and keeps the tutorial's
/// obstacles with the stage at which each one goes.
/// </summary>
public class TutorialAIControl : AIControl
{
	private readonly Dictionary<GameObject, Tutorial.TutorialStage> obstacles = new Dictionary<GameObject, Tutorial.TutorialStage>();

	public void AddColliders()
	{
		gameObject.AddComponent<BoxCollider>();
	}

	public void AddObstacle(GameObject obstacle, Tutorial.TutorialStage destroyStage)
	{
		obstacles[obstacle] = destroyStage;
	}
}
