using UnityEngine;

public class AchievementState : BaseMonoBehaviour
{
    /// <summary>
    /// Vertical distance that subclasses add on expand and subtract on collapse.
    /// </summary>
    [SerializeField]
    protected float ySpacing;

    /// <summary>
    /// Moves the state up by the distance, or down for a negative one.
    /// </summary>
    protected void IncrementYPosition(float distance)
    {
        Vector3 position = transform.localPosition;
        position.y += distance;
        transform.localPosition = position;
    }
}
