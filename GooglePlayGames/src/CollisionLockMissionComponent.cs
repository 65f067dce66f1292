using UnityEngine;

/// <summary>
/// On a tutorial mission's prefab: the action that a collision lock waits for.
/// </summary>
public class CollisionLockMissionComponent : MonoBehaviour
{
	public Tutorial.TutorialAction requiredAction;
}
