using UnityEngine;

/// <summary>
/// An icon with two looks, such as a challenge shown as completed or not.
/// </summary>
public class TwoStateIconWidget : MonoBehaviour
{
}
