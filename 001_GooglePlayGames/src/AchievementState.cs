using UnityEngine;

public class AchievementState : BaseMonoBehaviour
{
    /// <summary>
    /// Vertical distance that subclasses add on expand and subtract on collapse.
    /// </summary>
    [SerializeField]
    protected float ySpacing;
}
