using UnityEngine;

/// <summary>
/// A custom throw for an obstacle, used in place of ThrowableObstacle.ThrowObstacle.
/// </summary>
public delegate void ThrowObstacleDelegate(Vector3 forward, GameObject thrower);
